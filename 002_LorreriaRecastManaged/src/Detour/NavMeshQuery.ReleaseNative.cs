namespace Lorreria.RecastManaged.Detour
{
    public partial class NavMeshQuery
    {
        /// <summary>
        /// Frees the loader's handle and the native query once, and only when this wrapper owns
        /// the query.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (!_disposed && _destructWithMe)
            {
                SetTileLoaderFunction(null);
                NativeMethods.dtFreeNavMeshQuery(_query);
                _query = null;
                _disposed = true;
            }
        }
    }
}
