/*
 * Binds the Recast build steps and the DebugUtils draw and dump routines by their Itanium-mangled
 * C++ names, which must match the installed libraries exactly or the call throws
 * EntryPointNotFoundException. C++ reference parameters (R in the names, RK for const) are
 * declared as pointers, which pass the same address, so none may be null. Each bool result is
 * marshalled as one byte to match C++ bool, and the build steps return false when a stage fails.
 */
using System.Runtime.InteropServices;
using Lorreria.RecastManaged;
using Lorreria.RecastManaged.Recast;

/// <summary>
/// The served library's build steps and debug-draw routines, which Recast, RecastDebugDraw and
/// DetourDebugDraw call; references are passed as pointers.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// Lets a non-walkable span count as walkable when its top lies within walkableClimb voxels of
    /// the walkable span below it, so kerbs and stairs stay passable.
    /// </summary>
    [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z35rcFilterLowHangingWalkableObstaclesP9rcContextiR13rcHeightfield")]
    internal static extern void rcFilterLowHangingWalkableObstacles(rcContext* ctx, int walkableClimb, Recast.rcHeightfield* solid);

    /// <summary>
    /// Marks a span unwalkable when the drop to a neighbouring span exceeds walkableClimb voxels,
    /// so agents do not step off ledges.
    /// </summary>
    [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z18rcFilterLedgeSpansP9rcContextiiR13rcHeightfield")]
    internal static extern void rcFilterLedgeSpans(rcContext* ctx, int walkableHeight, int walkableClimb, Recast.rcHeightfield* solid);

    /// <summary>
    /// Marks a span unwalkable when the free space above it is less than walkableHeight voxels.
    /// </summary>
    [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z30rcFilterWalkableLowHeightSpansP9rcContextiR13rcHeightfield")]
    internal static extern void rcFilterWalkableLowHeightSpans(rcContext* ctx, int walkableHeight, Recast.rcHeightfield* solid);

    /// <summary>
    /// The filters above change hf in place and usually run first; spans still walkable are copied
    /// into chf, which must come from rcAllocCompactHeightfield.
    /// </summary>
    [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z25rcBuildCompactHeightfieldP9rcContextiiR13rcHeightfieldR20rcCompactHeightfield")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool rcBuildCompactHeightfield(rcContext* ctx, int walkableHeight, int walkableClimb, Recast.rcHeightfield* hf, rcCompactHeightfield* chf);

    /// <summary>
    /// Shrinks the walkable area by radius cells from every border, so paths keep the agent's
    /// radius clear of walls; chf changes in place.
    /// </summary>
    [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z19rcErodeWalkableAreaP9rcContextiR20rcCompactHeightfield")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool rcErodeWalkableArea(rcContext* ctx, int radius, rcCompactHeightfield* chf);

    /// <summary>
    /// rcBuildRegions partitions by this distance field, so this must run before it; the monotone
    /// variant does not need it.
    /// </summary>
    [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z20rcBuildDistanceFieldP9rcContextR20rcCompactHeightfield")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool rcBuildDistanceField(rcContext* ctx, rcCompactHeightfield* chf);

    /// <summary>
    /// Counts are in cells: regions smaller than minRegionArea are dropped, and ones under
    /// mergeRegionArea are merged into neighbours where possible.
    /// </summary>
    [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z14rcBuildRegionsP9rcContextR20rcCompactHeightfieldiii")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool rcBuildRegions(rcContext* ctx, rcCompactHeightfield* chf, int borderSize, int minRegionArea, int mergeRegionArea);

    /// <summary>
    /// Partitions without the distance field and runs faster, at the cost of long, thin regions.
    /// </summary>
    [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z22rcBuildRegionsMonotoneP9rcContextR20rcCompactHeightfieldiii")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool rcBuildRegionsMonotone(rcContext* ctx, rcCompactHeightfield* chf, int borderSize, int minRegionArea, int mergeRegionArea);

    /// <summary>
    /// maxError bounds how far a simplified edge may stray from the raw contour; maxEdgeLen of zero
    /// leaves long edges unsplit; buildFlags holds bit flags.
    /// </summary>
    [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z15rcBuildContoursP9rcContextR20rcCompactHeightfieldfiR12rcContourSeti")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool rcBuildContours(rcContext* ctx, rcCompactHeightfield* chf, float maxError, int maxEdgeLen, rcContourSet* cset, int buildFlags);

    /// <summary>
    /// nvp is the most vertices allowed per polygon; Detour accepts at most 6.
    /// </summary>
    [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z15rcBuildPolyMeshP9rcContextR12rcContourSetiR10rcPolyMesh")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool rcBuildPolyMesh(rcContext* ctx, rcContourSet* cset, int nvp, rcPolyMesh* mesh);

    /// <summary>
    /// meshes points to an array of nmeshes mesh pointers, and the merged result is written into
    /// mesh.
    /// </summary>
    [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z17rcMergePolyMeshesP9rcContextPP10rcPolyMeshiRS1_")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool rcMergePolyMeshes(rcContext* ctx, rcPolyMesh** meshes, int nmeshes, rcPolyMesh* mesh);

    /// <summary>
    /// Reads mesh and chf as const references and fills dmesh; sampleDist spaces the height samples
    /// and sampleMaxError bounds their deviation.
    /// </summary>
    [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z21rcBuildPolyMeshDetailP9rcContextRK10rcPolyMeshRK20rcCompactHeightfieldffR16rcPolyMeshDetail")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool rcBuildPolyMeshDetail(rcContext* ctx, rcPolyMesh* mesh, rcCompactHeightfield* chf, float sampleDist, float sampleMaxError, rcPolyMeshDetail* dmesh);

    /// <summary>
    /// Same array form as rcMergePolyMeshes.
    /// </summary>
    [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z22rcMergePolyMeshDetailsP9rcContextPP16rcPolyMeshDetailiRS1_")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool rcMergePolyMeshDetails(rcContext* ctx, rcPolyMeshDetail** meshes, int nmeshes, rcPolyMeshDetail* mesh);

    /// <summary>
    /// These routines only read the Recast or Detour data and emit geometry through dd's vtable,
    /// which the DebugDraw wrapper passes on to its IDebugDraw.
    /// </summary>
    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z27duDebugDrawHeightfieldSolidP11duDebugDrawRK13rcHeightfield")]
    internal static extern void duDebugDrawHeightfieldSolid(duDebugDraw* dd, Recast.rcHeightfield* hf);

    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z30duDebugDrawHeightfieldWalkableP11duDebugDrawRK13rcHeightfield")]
    internal static extern void duDebugDrawHeightfieldWalkable(duDebugDraw* dd, Recast.rcHeightfield* hf);

    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z34duDebugDrawCompactHeightfieldSolidP11duDebugDrawRK20rcCompactHeightfield")]
    internal static extern void duDebugDrawCompactHeightfieldSolid(duDebugDraw* dd, rcCompactHeightfield* chf);

    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z36duDebugDrawCompactHeightfieldRegionsP11duDebugDrawRK20rcCompactHeightfield")]
    internal static extern void duDebugDrawCompactHeightfieldRegions(duDebugDraw* dd, rcCompactHeightfield* chf);

    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z37duDebugDrawCompactHeightfieldDistanceP11duDebugDrawRK20rcCompactHeightfield")]
    internal static extern void duDebugDrawCompactHeightfieldDistance(duDebugDraw* dd, rcCompactHeightfield* chf);

    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z28duDebugDrawRegionConnectionsP11duDebugDrawRK12rcContourSetf")]
    internal static extern void duDebugDrawRegionConnections(duDebugDraw* dd, rcContourSet* cset, float alpha);

    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z22duDebugDrawRawContoursP11duDebugDrawRK12rcContourSetf")]
    internal static extern void duDebugDrawRawContours(duDebugDraw* dd, rcContourSet* cset, float alpha);

    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z19duDebugDrawContoursP11duDebugDrawRK12rcContourSetf")]
    internal static extern void duDebugDrawContours(duDebugDraw* dd, rcContourSet* cset, float alpha);

    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z19duDebugDrawPolyMeshP11duDebugDrawRK10rcPolyMesh")]
    internal static extern void duDebugDrawPolyMesh(duDebugDraw* dd, rcPolyMesh* mesh);

    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z25duDebugDrawPolyMeshDetailP11duDebugDrawRK16rcPolyMeshDetail")]
    internal static extern void duDebugDrawPolyMeshDetail(duDebugDraw* dd, rcPolyMeshDetail* dmesh);

    /// <summary>
    /// flags carries DrawNavMeshFlags bits, narrowed to one byte (h in the name).
    /// </summary>
    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z18duDebugDrawNavMeshP11duDebugDrawRK9dtNavMeshh")]
    internal static extern void duDebugDrawNavMesh(duDebugDraw* dd, dtNavMesh* mesh, byte flags);

    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z24duDebugDrawNavMeshBVTreeP11duDebugDrawRK9dtNavMesh")]
    internal static extern void duDebugDrawNavMeshBVTree(duDebugDraw* dd, dtNavMesh* mesh);

    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z22duDebugDrawNavMeshPolyP11duDebugDrawRK9dtNavMeshjj")]
    internal static extern void duDebugDrawNavMeshPoly(duDebugDraw* dd, dtNavMesh* mesh, uint @ref, uint col);

    /// <summary>
    /// chf is a non-const reference here, and io is a native duFileIO object passed untyped; false
    /// means the dump failed.
    /// </summary>
    [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_Z24duDumpCompactHeightfieldR20rcCompactHeightfieldP8duFileIO")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool duDumpCompactHeightfield(rcCompactHeightfield* chf, void* io);
}
