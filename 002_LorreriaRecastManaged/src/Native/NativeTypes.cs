/*
 * Gives the native Recast and Detour structures managed names so the wrappers can hold typed
 * pointers to them. An empty struct with no Size is only an opaque pointer target. A Size makes
 * sizeof and pointer steps match one native array element. Declared fields sit wherever the
 * sequential layout puts them, so their order and types fix their byte offsets. The rcContext
 * copies that NativeRecastContext makes get their vtable from NativeVTable and keep an owner
 * handle right after the struct.
 */
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged
{
    // The native structs of the served recastnavigation library (1.5.1) in a 64-bit process. The
    // wrappers read most of them at fixed byte offsets, so a struct declares only the fields that
    // are read by name, and Size keeps the whole block's length for pointer arithmetic.

    public struct dtNavMesh { }

    public struct dtMeshTile { }

    public struct dtMeshHeader { }

    /// <summary>
    /// Size = 32 makes dtPoly* + i step one polygon at a time, while firstLink, at byte 0, is the
    /// only field read by name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    public struct dtPoly
    {
        public uint firstLink;
    }

    [StructLayout(LayoutKind.Sequential, Size = 12)]
    public struct dtPolyDetail { }

    /// <summary>
    /// With no Size, the length comes from the fields: 4 + 4 + 4 one-byte fields = 12 bytes per
    /// link.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct dtLink
    {
        /// <summary>
        /// The @ prefix lets the C# keyword ref serve as the field name.
        /// </summary>
        public uint @ref;
        public uint next;
        public byte edge;
        public byte side;
        public byte bmin;
        public byte bmax;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    public struct dtBVNode { }

    /// <summary>
    /// The declared fields end at byte 32 (24 + 4 + 2 + 1 + 1), and Size = 36 keeps the remaining 4
    /// bytes undeclared.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 36)]
    public unsafe struct dtOffMeshConnection
    {
        /// <summary>
        /// The six floats are the connection's two endpoints, each as x, y, z.
        /// </summary>
        public fixed float pos[6];
        public float rad;
        public ushort poly;
        public byte flags;
        public byte side;
    }

    [StructLayout(LayoutKind.Sequential, Size = 28)]
    public struct dtNavMeshParams { }

    [StructLayout(LayoutKind.Sequential, Size = 208)]
    public struct dtNavMeshCreateParams { }

    public struct dtNavMeshQuery { }

    /// <summary>
    /// The 64 area costs take 256 bytes, so includeFlags is at byte 256 and excludeFlags at 258.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct dtQueryFilter
    {
        public fixed float _areaCost[64];
        public ushort includeFlags;
        public ushort excludeFlags;
    }

    /// <summary>
    /// The vtable pointer, then the log and timer switches.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct rcContext
    {
        /// <summary>
        /// In a 64-bit process, 8 + 2 bytes pad to sizeof 16, so the owner handle that
        /// NativeRecastContext writes at context + 1 lands at byte 16.
        /// </summary>
        internal void* vtable;
        internal byte m_logEnabled;
        internal byte m_timerEnabled;
    }

    /// <summary>
    /// The six ints, two ushorts and eight floats end at byte 60 and pad to 64 for pointer
    /// alignment. That puts cells at 64, Spans at 72, dist at 80 and areas at 88, filling the 96
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    public unsafe struct rcCompactHeightfield
    {
        public int width;
        public int height;
        public int SpanCount;
        public int walkableHeight;
        public int walkableClimb;
        public int borderSize;
        public ushort maxDistance;
        public ushort maxRegions;
        public float BMin_x, BMin_y, BMin_z;
        public float BMax_x, BMax_y, BMax_z;
        public float cs;
        public float ch;
        public Recast.Recast.rcCompactCell* cells;
        public Recast.Recast.rcCompactSpan* Spans;
        public ushort* dist;
        public byte* areas;
    }

    /// <summary>
    /// conts is at byte 0 and nconts at 8; the rest of the 64 bytes are not declared.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    public unsafe struct rcContourSet
    {
        public rcContour* conts;
        public int nconts;
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    public struct rcContour { }

    /// <summary>
    /// The declared fields end at byte 88 (40 + 16 + 32), and Size = 96 keeps the last 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    public unsafe struct rcPolyMesh
    {
        public ushort* verts;
        public ushort* polys;
        public ushort* regs;
        public ushort* flags;
        public byte* areas;
        public int nverts;
        public int npolys;
        public int maxpolys;
        public int nvp;
        public float bmin_x, bmin_y, bmin_z;
        public float bmax_x, bmax_y, bmax_z;
        public float cs;
        public float ch;
    }

    /// <summary>
    /// With no Size, the 24 bytes of pointers and 12 of counts pad to 40.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct rcPolyMeshDetail
    {
        public uint* meshes;
        public float* verts;
        public byte* tris;
        public int nmeshes;
        public int nverts;
        public int ntris;
    }

    /// <summary>
    /// Numbered 1, 2 and 3; ContextLog receives them as these values.
    /// </summary>
    public enum rcLogCategory
    {
        RC_LOG_PROGRESS = 1,
        RC_LOG_WARNING,
        RC_LOG_ERROR
    }

    /// <summary>
    /// Has no named members, so a label arrives as its raw integer value.
    /// </summary>
    public enum rcTimerLabel { }

    public enum duDebugDrawPrimitives
    {
        DU_DRAW_POINTS,
        DU_DRAW_LINES,
        DU_DRAW_TRIS,
        DU_DRAW_QUADS
    }

    public struct duDebugDraw { }

    /// <summary>
    /// A duDebugDraw whose vtable reaches Module1's DebugDraw callbacks, followed by the handle of
    /// the IDebugDraw they call.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct DebugDrawManagedWrapper
    {
        /// <summary>
        /// The GcRoot follows at byte 8, right after the vtable pointer.
        /// </summary>
        internal void* vtable;
        internal GcRoot root;
    }

    /// <summary>
    /// A GCHandle kept in native memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct GcRoot { }
}

namespace Lorreria.RecastManaged.Recast
{
    public partial class Recast
    {
        [StructLayout(LayoutKind.Sequential, Size = 64)]
        public struct rcHeightfield { }

        [StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct rcSpan { }

        [StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct rcCompactSpan { }

        /// <summary>
        /// A Size of 4 or 8 lets the cells and Spans pointers in rcCompactHeightfield step one
        /// element per index.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct rcCompactCell { }
    }
}
