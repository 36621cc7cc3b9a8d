namespace Styx.CommonBot.Profiles
{
    /// <summary>
    /// A vendor named in a profile.
    /// </summary>
    public class Vendor
    {
        public enum VendorType
        {
            Repair
        }
    }
}
