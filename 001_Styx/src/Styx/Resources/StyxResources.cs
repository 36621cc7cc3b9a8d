namespace Styx.Resources
{
    /// <summary>
    /// Texts shared by the program's screens.
    /// </summary>
    public static class StyxResources
    {
        public static string Settings
        {
            get
            {
                return "Settings";
            }
        }
    }
}
