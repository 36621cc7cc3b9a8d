namespace Lorreria.RecastManaged.Detour
{
    public partial class NavMesh
    {
        /// <summary>
        /// Frees the native mesh once, and only when this wrapper owns it.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (!_disposed && _destructWithMe)
            {
                NativeMethods.dtFreeNavMesh(_mesh);
                _mesh = null;
                _disposed = true;
            }
        }
    }
}
