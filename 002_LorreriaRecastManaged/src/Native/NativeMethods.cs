/*
 * Declares the Detour and Recast entry points the wrappers call and gives them one allocator:
 * MallocNative and FreeNative, with their aliases Allocate and Free, go to dtAlloc and dtFree with
 * the permanent hint. Each native object is made and released by a matching Alloc and Free pair
 * from its own library, and the dtNavMesh members return a dtStatus as a uint.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged
{
    /// <summary>
    /// The served Detour and Recast calls the wrappers make, by soname; members take the object
    /// first. Memory goes through Detour's own allocator, so tile data handed to a mesh is the kind
    /// that Detour frees with dtFree.
    /// </summary>
    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// DllImport loads each library by this exact file name, so these sonames must be findable
        /// by the dynamic loader.
        /// </summary>
        internal const string DetourLibrary = "libDetour.so.1";
        internal const string RecastLibrary = "libRecast.so.1";
        internal const string DebugUtilsLibrary = "libDebugUtils.so.1";

        /// <summary>
        /// DT_ALLOC_PERM: the block outlives the call that made it.
        /// </summary>
        private const int DT_ALLOC_PERM = 0;

        /// <summary>
        /// size is a size_t (m in the name), which UIntPtr matches on 64-bit; the hint enum is
        /// passed as an int.
        /// </summary>
        [DllImport(DetourLibrary, EntryPoint = "_Z7dtAllocm11dtAllocHint")]
        private static extern void* dtAlloc(UIntPtr size, int hint);

        [DllImport(DetourLibrary, EntryPoint = "_Z6dtFreePv")]
        private static extern void dtFree(void* ptr);

        /// <summary>
        /// The uint size is widened to UIntPtr, so a single block is limited to under 4 GiB.
        /// </summary>
        internal static void* MallocNative(uint size) => dtAlloc((UIntPtr)size, DT_ALLOC_PERM);
        internal static void FreeNative(void* ptr) => dtFree(ptr);
        /// <summary>
        /// Plain aliases, so a block from either pair may be released by either.
        /// </summary>
        internal static void* Allocate(uint size) => MallocNative(size);
        internal static void Free(void* ptr) => FreeNative(ptr);

        [DllImport(DetourLibrary, EntryPoint = "_Z14dtAllocNavMeshv")]
        internal static extern dtNavMesh* dtAllocNavMesh();

        [DllImport(DetourLibrary, EntryPoint = "_Z13dtFreeNavMeshP9dtNavMesh")]
        internal static extern void dtFreeNavMesh(dtNavMesh* mesh);

        /// <summary>
        /// Single-tile setup: when flags include Detour's DT_TILE_FREE_DATA the mesh takes data and
        /// later frees it with dtFree, which is why it must come from MallocNative.
        /// </summary>
        [DllImport(DetourLibrary, EntryPoint = "_ZN9dtNavMesh4initEPhii")]
        internal static extern uint InitNavMesh(dtNavMesh* mesh, byte* data, int dataSize, int flags);

        [DllImport(DetourLibrary, EntryPoint = "_ZN9dtNavMesh4initEPK15dtNavMeshParams")]
        internal static extern uint InitNavMesh(dtNavMesh* mesh, dtNavMeshParams* @params);

        /// <summary>
        /// data and dataSize receive the removed tile's buffer; when the mesh did not own it,
        /// freeing it falls to the caller.
        /// </summary>
        [DllImport(DetourLibrary, EntryPoint = "_ZN9dtNavMesh10removeTileEjPPhPi")]
        internal static extern uint RemoveTile(dtNavMesh* mesh, uint @ref, byte** data, int* dataSize);

        /// <summary>
        /// layer defaults to 0 at the call site; the result is null when no tile sits there, and
        /// GetTileRefAt then returns 0.
        /// </summary>
        [DllImport(DetourLibrary, EntryPoint = "_ZNK9dtNavMesh9getTileAtEiii")]
        internal static extern dtMeshTile* GetTileAt(dtNavMesh* mesh, int x, int y, int layer = 0);

        [DllImport(DetourLibrary, EntryPoint = "_ZNK9dtNavMesh12getTileRefAtEiii")]
        internal static extern uint GetTileRefAt(dtNavMesh* mesh, int x, int y, int layer = 0);

        [DllImport(DetourLibrary, EntryPoint = "_ZN9dtNavMesh12setPolyFlagsEjt")]
        internal static extern uint SetPolyFlags(dtNavMesh* mesh, uint @ref, ushort flags);

        [DllImport(DetourLibrary, EntryPoint = "_ZN9dtNavMesh11setPolyAreaEjh")]
        internal static extern uint SetPolyArea(dtNavMesh* mesh, uint @ref, byte area);

        /// <summary>
        /// Each Alloc here pairs with the Free below it, so an object is released by the library
        /// that made it.
        /// </summary>
        [DllImport(RecastLibrary, EntryPoint = "_Z25rcAllocCompactHeightfieldv")]
        internal static extern rcCompactHeightfield* rcAllocCompactHeightfield();

        [DllImport(RecastLibrary, EntryPoint = "_Z24rcFreeCompactHeightfieldP20rcCompactHeightfield")]
        internal static extern void rcFreeCompactHeightfield(rcCompactHeightfield* chf);

        [DllImport(RecastLibrary, EntryPoint = "_Z17rcAllocContourSetv")]
        internal static extern rcContourSet* rcAllocContourSet();

        [DllImport(RecastLibrary, EntryPoint = "_Z16rcFreeContourSetP12rcContourSet")]
        internal static extern void rcFreeContourSet(rcContourSet* cset);

        [DllImport(RecastLibrary, EntryPoint = "_Z15rcAllocPolyMeshv")]
        internal static extern rcPolyMesh* rcAllocPolyMesh();

        [DllImport(RecastLibrary, EntryPoint = "_Z14rcFreePolyMeshP10rcPolyMesh")]
        internal static extern void rcFreePolyMesh(rcPolyMesh* mesh);

        [DllImport(RecastLibrary, EntryPoint = "_Z21rcAllocPolyMeshDetailv")]
        internal static extern rcPolyMeshDetail* rcAllocPolyMeshDetail();

        [DllImport(RecastLibrary, EntryPoint = "_Z20rcFreePolyMeshDetailP16rcPolyMeshDetail")]
        internal static extern void rcFreePolyMeshDetail(rcPolyMeshDetail* dmesh);
    }
}
