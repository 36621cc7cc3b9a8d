/*
 * Stand-in for the navigation-mesh query of the original native library, which kept a tile
 * loader's user data and callback in its first two pointer slots, ahead of the query itself. The
 * served Detour has no tile loader: the query pointer the wrappers hold is a block of those two
 * slots that leads to a served dtNavMeshQuery, and the calls on it reach that query.
 */
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged
{
    internal static unsafe partial class NativeMethods
    {
        private struct QueryBlock
        {
            public void* UserData;
            public void* TileLoader;
            public dtNavMeshQuery* Query;
        }

        [DllImport(DetourLibrary, EntryPoint = "_Z19dtAllocNavMeshQueryv")]
        private static extern dtNavMeshQuery* AllocServedQuery();

        [DllImport(DetourLibrary, EntryPoint = "_Z18dtFreeNavMeshQueryP14dtNavMeshQuery")]
        private static extern void FreeServedQuery(dtNavMeshQuery* query);

        [DllImport(DetourLibrary, EntryPoint = "_ZN14dtNavMeshQuery4initEPK9dtNavMeshi")]
        private static extern uint InitServedQuery(dtNavMeshQuery* query, dtNavMesh* mesh, int maxNodes);

        [DllImport(DetourLibrary, EntryPoint = "_ZN14dtNavMeshQuery20updateSlicedFindPathEiPi")]
        private static extern uint UpdateServedSlicedFindPath(dtNavMeshQuery* query, int maxIter, int* doneIters);

        [DllImport(DetourLibrary, EntryPoint = "_ZNK14dtNavMeshQuery15findNearestPolyEPKfS1_PK13dtQueryFilterPjPf")]
        private static extern uint FindServedNearestPoly(dtNavMeshQuery* query, float* center, float* halfExtents, dtQueryFilter* filter, uint* nearestRef, float* nearestPt);

        private static readonly TileLoader LoadTile = Module1.LoadTileCallback;

        /// <summary>
        /// The native-callable loader that SetTileLoaderFunction stores in the query's second slot.
        /// </summary>
        internal static readonly void* TileLoaderCallback = (void*)Marshal.GetFunctionPointerForDelegate(LoadTile);

        internal static dtNavMeshQuery* dtAllocNavMeshQuery()
        {
            QueryBlock* block = (QueryBlock*)MallocNative((uint)sizeof(QueryBlock));
            block->UserData = null;
            block->TileLoader = null;
            block->Query = AllocServedQuery();
            return (dtNavMeshQuery*)block;
        }

        internal static void dtFreeNavMeshQuery(dtNavMeshQuery* query)
        {
            FreeServedQuery(((QueryBlock*)query)->Query);
            FreeNative(query);
        }

        internal static uint InitNavMeshQuery(dtNavMeshQuery* query, dtNavMesh* mesh, int maxNodes)
        {
            return InitServedQuery(((QueryBlock*)query)->Query, mesh, maxNodes);
        }

        internal static uint UpdateSlicedFindPath(dtNavMeshQuery* query, int maxIter)
        {
            int doneIters;
            return UpdateServedSlicedFindPath(((QueryBlock*)query)->Query, maxIter, &doneIters);
        }

        internal static uint FindNearestPoly(dtNavMeshQuery* query, float* center, float* halfExtents, dtQueryFilter* filter, uint* nearestRef, float* nearestPt)
        {
            return FindServedNearestPoly(((QueryBlock*)query)->Query, center, halfExtents, filter, nearestRef, nearestPt);
        }
    }
}
