/*
 * The caller's part of a navigation-mesh build: a 20 by 20 floor with a raised block, rasterized
 * into a native heightfield through the served library, then Recast's build steps through the
 * wrappers, and the tile data that the served dtCreateNavMeshData makes of their results.
 */
using System;
using System.Runtime.InteropServices;
using Lorreria.RecastManaged;
using Lorreria.RecastManaged.Detour;
using Lorreria.RecastManaged.Recast;
using Lorreria.Tools.Math;

namespace RecastExample
{
    /// <summary>
    /// Owns the five build results, from Solid to Detail, and Dispose releases them.
    /// </summary>
    public sealed unsafe class Floor : IDisposable
    {
        public const float CellSize = 0.3f;
        public const float CellHeight = 0.2f;
        public const float AgentHeight = 2.0f;
        public const float AgentRadius = 0.6f;
        public const float AgentClimb = 0.9f;
        /// <summary>
        /// 10 is AgentHeight over CellHeight: 2.0 / 0.2.
        /// </summary>
        public const int WalkableHeight = 10;
        /// <summary>
        /// 0.9 / 0.2 = 4.5, kept as 4 whole cell heights.
        /// </summary>
        public const int WalkableClimb = 4;
        /// <summary>
        /// 0.6 / 0.3 = 2 cells of erosion around obstacles.
        /// </summary>
        public const int WalkableRadius = 2;
        /// <summary>
        /// Six is the most vertices a Detour polygon can hold.
        /// </summary>
        public const int VertsPerPoly = 6;

        /// <summary>
        /// A jump between two corners of the floor, as an off-mesh connection.
        /// </summary>
        public static readonly Vector3 JumpStart = new Vector3(2, 0, 2);
        /// <summary>
        /// The opposite corner from JumpStart, also at floor level.
        /// </summary>
        public static readonly Vector3 JumpEnd = new Vector3(18, 0, 18);

        public Heightfield Solid;
        public CompactHeightfield Compact;
        public ContourSet Contours;
        public PolyMesh Mesh;
        public PolyMeshDetail Detail;

        /// <summary>
        /// The mangled names bind straight to the C++ functions in the named shared libraries.
        /// </summary>
        [DllImport("libRecast.so.1", EntryPoint = "_Z18rcAllocHeightfieldv")]
        private static extern Recast.rcHeightfield* rcAllocHeightfield();

        [DllImport("libRecast.so.1", EntryPoint = "_Z19rcCreateHeightfieldP9rcContextR13rcHeightfieldiiPKfS4_ff")]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool rcCreateHeightfield(rcContext* ctx, Recast.rcHeightfield* hf, int width, int height, float* bmin, float* bmax, float cs, float ch);

        [DllImport("libRecast.so.1", EntryPoint = "_Z23rcMarkWalkableTrianglesP9rcContextfPKfiPKiiPh")]
        private static extern void rcMarkWalkableTriangles(rcContext* ctx, float walkableSlopeAngle, float* verts, int nv, int* tris, int nt, byte* areas);

        [DllImport("libRecast.so.1", EntryPoint = "_Z20rcRasterizeTrianglesP9rcContextPKfiPKiPKhiR13rcHeightfieldi")]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool rcRasterizeTriangles(rcContext* ctx, float* verts, int nv, int* tris, byte* areas, int nt, Recast.rcHeightfield* hf, int flagMergeThreshold);

        [DllImport("libDetour.so.1", EntryPoint = "_Z19dtCreateNavMeshDataP21dtNavMeshCreateParamsPPhPi")]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool dtCreateNavMeshData(dtNavMeshCreateParams* @params, byte** outData, int* outDataSize);

        /// <summary>
        /// Rasterizes the floor and a block from (7, 0, 7) to (13, blockHeight, 13).
        /// </summary>
        public static Heightfield Rasterize(float blockHeight)
        {
            float h = blockHeight;
            // Twelve vertices: 0 to 3 are the floor corners, 4 to 7 the block's base at y 0, and 8
            // to 11 its top at y h.
            float[] verts =
            {
                0, 0, 0,   0, 0, 20,   20, 0, 20,   20, 0, 0,
                7, 0, 7,   7, 0, 13,   13, 0, 13,   13, 0, 7,
                7, h, 7,   7, h, 13,   13, h, 13,   13, h, 7,
            };
            // Twelve triangles: two for the floor, two for the block's top, then eight for the
            // walls, two joining each base edge to the top edge above it.
            int[] tris =
            {
                0, 1, 2,   0, 2, 3,
                8, 9, 10,  8, 10, 11,
                4, 5, 9,   4, 9, 8,   5, 6, 10,  5, 10, 9,   6, 7, 11,  6, 11, 10,   7, 4, 8,   7, 8, 11,
            };
            float[] bmin = { 0, 0, 0 };
            // Math.Max keeps the box's height at least 0, so the floor at y 0 stays inside it even
            // when h is 0 or less.
            float[] bmax = { 20, Math.Max(h, 0), 20 };
            // Adding 0.5 rounds to the nearest cell: 20 / 0.3 = 66.67, plus 0.5, cut to 67.
            int width = (int)((bmax[0] - bmin[0]) / CellSize + 0.5f);
            int height = (int)((bmax[2] - bmin[2]) / CellSize + 0.5f);
            // One area byte per triangle, all 0 until rcMarkWalkableTriangles marks some of them.
            byte[] areas = new byte[tris.Length / 3];

            // The caller's own calls take a context with logging and timers off, which the library
            // never calls back.
            rcContext ctx = default;
            Recast.rcHeightfield* hf = rcAllocHeightfield();
            // fixed pins the arrays so their addresses stay valid while native code reads them.
            fixed (float* v = verts, lo = bmin, hi = bmax)
            fixed (int* t = tris)
            fixed (byte* a = areas)
            {
                if (!rcCreateHeightfield(&ctx, hf, width, height, lo, hi, CellSize, CellHeight))
                {
                    throw new InvalidOperationException("rcCreateHeightfield failed");
                }
                // Only triangles sloped under 45 degrees are marked; the vertical walls keep area
                // 0, so only the floor and the block's top become walkable.
                rcMarkWalkableTriangles(&ctx, 45.0f, v, verts.Length / 3, t, areas.Length, a);
                // WalkableClimb (4 cell heights) is the merge threshold: spans whose tops differ
                // by no more than that merge their walkable flags.
                if (!rcRasterizeTriangles(&ctx, v, verts.Length / 3, t, a, areas.Length, hf, WalkableClimb))
                {
                    throw new InvalidOperationException("rcRasterizeTriangles failed");
                }
            }
            return new Heightfield(hf, true);
        }

        /// <summary>
        /// Runs Recast's build steps on the rasterized floor, as the sample configuration of the
        /// library does.
        /// </summary>
        public Floor(float blockHeight = 2.0f)
        {
            Solid = Rasterize(blockHeight);
            // The three filters change Solid in place and must run before compacting, because the
            // compact heightfield takes its spans from Solid.
            Recast.FilterLowHangingWalkableObstacles(WalkableClimb, Solid);
            Recast.FilterLedgeSpans(WalkableHeight, WalkableClimb, Solid);
            Recast.FilterWalkableLowHeightSpans(WalkableHeight, Solid);
            Check(Recast.BuildCompactHeightfield(WalkableHeight, WalkableClimb, Solid, out Compact), "BuildCompactHeightfield");
            // Erosion narrows walkable space by WalkableRadius (2 cells) before the distance
            // field, so the regions are built on the narrowed area.
            Check(Recast.ErodeWalkableArea(WalkableRadius, Compact), "ErodeWalkableArea");
            Check(Recast.BuildDistanceField(Compact), "BuildDistanceField");
            // The region counts are in cells: 8 * 8 = 64 and 20 * 20 = 400.
            Check(Recast.BuildRegions(Compact, 0, 8 * 8, 20 * 20), "BuildRegions");
            // The edge length is 12 world units converted to cells by dividing by CellSize.
            Check(Recast.BuildContours(Compact, 1.3f, (int)(12 / CellSize), out Contours), "BuildContours");
            Check(Recast.BuildPolyMesh(Contours, VertsPerPoly, out Mesh), "BuildPolyMesh");
            // The sample distance is 6 cells = 1.8 units, and the maximum error is one cell height
            // = 0.2.
            Check(Recast.BuildPolyMeshDetail(Mesh, Compact, 6 * CellSize, 1 * CellHeight, out Detail), "BuildPolyMeshDetail");
            // Every polygon gets flag 1, the flag the QueryFilter in Program includes and the jump
            // also carries.
            for (int i = 0; i < Mesh.NPolys; i++)
            {
                Mesh.Flags[i] = 1;
            }
        }

        /// <summary>
        /// Turns a step's false result into an exception that names the step.
        /// </summary>
        private static void Check(bool succeeded, string step)
        {
            if (!succeeded)
            {
                throw new InvalidOperationException(step + " failed");
            }
        }

        /// <summary>
        /// Makes one tile's data of the poly mesh, its detail mesh and the jump.
        /// </summary>
        public NavMeshData CreateNavMeshData()
        {
            // The connection's start x, y, z, then its end x, y, z.
            float[] offMeshVerts = { JumpStart.X, JumpStart.Y, JumpStart.Z, JumpEnd.X, JumpEnd.Y, JumpEnd.Z };
            // Each off-mesh array holds one entry, matching OffMeshConCount = 1.
            float[] offMeshRad = { AgentRadius };
            ushort[] offMeshFlags = { 1 };
            byte[] offMeshAreas = { (byte)DefaultAreaType.RC_WALKABLE_AREA };
            byte[] offMeshDir = { (byte)DirectionFlags.Bidirectional };
            uint[] offMeshUserId = { 0 };
            // AllocHGlobal does not clear memory, so the loop below zeroes the block; every field
            // left unset, such as the tile coordinates, then reads as 0.
            dtNavMeshCreateParams* block = (dtNavMeshCreateParams*)Marshal.AllocHGlobal(sizeof(dtNavMeshCreateParams));
            try
            {
                for (int i = 0; i < sizeof(dtNavMeshCreateParams); i++)
                {
                    ((byte*)block)[i] = 0;
                }
                // The arrays stay pinned until dtCreateNavMeshData returns, and it copies their
                // contents into the tile data.
                fixed (float* omv = offMeshVerts, omr = offMeshRad)
                fixed (ushort* omf = offMeshFlags)
                fixed (byte* oma = offMeshAreas, omd = offMeshDir)
                fixed (uint* omu = offMeshUserId)
                using (NavMeshCreateParams p = new NavMeshCreateParams(block, false))
                {
                    p.Verts = Mesh.Verts;
                    p.VertCount = Mesh.NVerts;
                    p.Polys = Mesh.Polys;
                    p.PolyAreas = Mesh.Areas;
                    p.PolyFlags = Mesh.Flags;
                    p.PolyCount = Mesh.NPolys;
                    p.NVP = Mesh.NVP;
                    p.DetailMeshes = Detail.Meshes;
                    p.DetailVerts = Detail.Verts;
                    p.DetailVertsCount = Detail.NVerts;
                    p.DetailTris = Detail.Tris;
                    p.DetailTriCount = Detail.NTris;
                    p.OffMeshConVerts = omv;
                    p.OffMeshConRad = omr;
                    p.OffMeshConFlags = omf;
                    p.OffMeshConAreas = oma;
                    p.OffMeshConDir = omd;
                    p.OffMeshConCount = 1;
                    // The served struct keeps the connections' user ids at 128 and builds the
                    // bounding-volume tree when the byte at 200 is set; the wrapper has neither.
                    *(uint**)((byte*)block + 128) = omu;
                    *((byte*)block + 200) = 1;
                    // The agent values are in world units, unlike the cell counts the build steps
                    // took.
                    p.WalkableHeight = AgentHeight;
                    p.WalkableRadius = AgentRadius;
                    p.WalkableClimb = AgentClimb;
                    p.BMin = Mesh.BMin;
                    p.BMax = Mesh.BMax;
                    p.CellSize = CellSize;
                    p.CellHeight = CellHeight;

                    byte* data;
                    int dataSize;
                    // dtCreateNavMeshData writes a newly allocated buffer to data, so freeing the
                    // params block afterwards leaves the result intact.
                    if (!dtCreateNavMeshData(p.GetPointer(), &data, &dataSize))
                    {
                        throw new InvalidOperationException("dtCreateNavMeshData failed");
                    }
                    return new NavMeshData(data, dataSize);
                }
            }
            finally
            {
                // Runs on success and on failure, after the return value has been made.
                Marshal.FreeHGlobal((IntPtr)block);
            }
        }

        /// <summary>
        /// Releases the results in reverse build order; ?. skips any that was never made.
        /// </summary>
        public void Dispose()
        {
            Detail?.Dispose();
            Mesh?.Dispose();
            Contours?.Dispose();
            Compact?.Dispose();
            Solid?.Dispose();
        }
    }
}
