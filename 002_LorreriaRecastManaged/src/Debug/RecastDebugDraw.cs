using System.Drawing;
using Lorreria.Tools.Math;
using Lorreria.RecastManaged.Detour;
using Lorreria.RecastManaged.Recast;

namespace Lorreria.RecastManaged.Debug
{
    /// <summary>
    /// The order matches the primitive codes the native drawing code passes to Begin, so entries
    /// must not be reordered or inserted between.
    /// </summary>
    public enum DebugDrawPrimitives
    {
        DU_DRAW_POINTS,
        DU_DRAW_LINES,
        DU_DRAW_TRIS,
        DU_DRAW_QUADS
    }

    /// <summary>
    /// Implementations receive one Begin, then any number of Vertex calls, then End, and must group
    /// the vertices by the primitive given to Begin.
    /// </summary>
    public interface IDebugDraw
    {
        void SetDepthMask(bool mask);
        /// <summary>
        /// For points and lines, size is the point size or line width; for triangles and quads it
        /// may be ignored.
        /// </summary>
        void Begin(DebugDrawPrimitives prim, float size);
        void Vertex(Vector3 vertex, Color col);
        void End();
    }

    /// <summary>
    /// The values are bit flags and may be combined; they are passed to native code as a single
    /// byte.
    /// </summary>
    public enum DrawNavMeshFlags
    {
        DU_DRAWNAVMESH_NONE = 0x00,
        DU_DRAWNAVMESH_OFFMESHCONS = 0x01,
        DU_DRAWNAVMESH_CLOSEDLIST = 0x02
    }

    /// <summary>
    /// Each method hands the native objects behind the wrappers to the native debug-draw routine,
    /// so the wrappers must stay alive for the duration of the call.
    /// </summary>
    public class RecastDebugDraw
    {
        /// <summary>
        /// Draws the heightfield as a solid.
        /// </summary>
        /// <param name="dd">The draw interface.</param>
        /// <param name="hf">The heightfield.</param>
        public static void DrawHeightfieldSolid(DebugDraw dd, Heightfield hf)
        {
            unsafe { Module1.duDebugDrawHeightfieldSolid((duDebugDraw*)dd.GetPointer(), hf.GetPointer()); }
        }

        /// <summary>
        /// Draws only walkable heightfield spans as a solid.
        /// </summary>
        /// <param name="dd">The draw interface.</param>
        /// <param name="hf">The heightfield.</param>
        public static void DrawHeightfieldWalkable(DebugDraw dd, Heightfield hf)
        {
            unsafe { Module1.duDebugDrawHeightfieldWalkable((duDebugDraw*)dd.GetPointer(), hf.GetPointer()); }
        }

        /// <summary>
        /// Draws the area types.
        /// </summary>
        /// <param name="dd">The draw interface.</param>
        /// <param name="chf">The heightfield.</param>
        public static void DrawCompactHeightfieldSolid(DebugDraw dd, CompactHeightfield chf)
        {
            unsafe { Module1.duDebugDrawCompactHeightfieldSolid((duDebugDraw*)dd.GetPointer(), chf.GetPointer()); }
        }

        /// <summary>
        /// Draws the region ids.
        /// </summary>
        /// <param name="dd">The dd.</param>
        /// <param name="chf">The <c>CompactHeightfield</c>.</param>
        public static void DrawCompactHeightfieldRegions(DebugDraw dd, CompactHeightfield chf)
        {
            unsafe { Module1.duDebugDrawCompactHeightfieldRegions((duDebugDraw*)dd.GetPointer(), chf.GetPointer()); }
        }

        /// <summary>
        /// Draws the distance field.
        /// </summary>
        /// <param name="dd">The dd.</param>
        /// <param name="chf">The <c>CompactHeightfield</c>.</param>
        public static void DrawCompactHeightfieldDistance(DebugDraw dd, CompactHeightfield chf)
        {
            unsafe { Module1.duDebugDrawCompactHeightfieldDistance((duDebugDraw*)dd.GetPointer(), chf.GetPointer()); }
        }

        /// <summary>
        /// Draws the contour region connections.
        /// </summary>
        /// <param name="dd">The dd.</param>
        /// <param name="cset">The <c>ContourSet</c>.</param>
        /// <param name="alpha">The alpha (0-1).</param>
        public static void DrawRegionConnections(DebugDraw dd, ContourSet cset, float alpha)
        {
            unsafe { Module1.duDebugDrawRegionConnections((duDebugDraw*)dd.GetPointer(), cset.GetPointer(), alpha); }
        }

        /// <summary>
        /// Draws the contour region connections.
        /// </summary>
        /// <param name="dd">The dd.</param>
        /// <param name="cset">The <c>ContourSet</c>.</param>
        public static void DrawRegionConnections(DebugDraw dd, ContourSet cset)
        {
            // This overload draws fully opaque, the same as passing an alpha of 1.
            unsafe { Module1.duDebugDrawRegionConnections((duDebugDraw*)dd.GetPointer(), cset.GetPointer(), 1.0f); }
        }

        /// <summary>
        /// Draws the raw contours.
        /// </summary>
        /// <param name="dd">The dd.</param>
        /// <param name="cset">The <c>ContourSet</c>.</param>
        /// <param name="alpha">The alpha (0-1).</param>
        public static void DrawRawContours(DebugDraw dd, ContourSet cset, float alpha)
        {
            unsafe { Module1.duDebugDrawRawContours((duDebugDraw*)dd.GetPointer(), cset.GetPointer(), alpha); }
        }

        /// <summary>
        /// Draws the raw contours.
        /// </summary>
        /// <param name="dd">The dd.</param>
        /// <param name="cset">The <c>ContourSet</c>.</param>
        public static void DrawRawContours(DebugDraw dd, ContourSet cset)
        {
            // This overload draws fully opaque, the same as passing an alpha of 1.
            unsafe { Module1.duDebugDrawRawContours((duDebugDraw*)dd.GetPointer(), cset.GetPointer(), 1.0f); }
        }

        /// <summary>
        /// Draws the contours.
        /// </summary>
        /// <param name="dd">The dd.</param>
        /// <param name="cset">The <c>ContourSet</c>.</param>
        /// <param name="alpha">The alpha (0-1).</param>
        public static void DrawContours(DebugDraw dd, ContourSet cset, float alpha)
        {
            unsafe { Module1.duDebugDrawContours((duDebugDraw*)dd.GetPointer(), cset.GetPointer(), alpha); }
        }

        /// <summary>
        /// Draws the contours.
        /// </summary>
        /// <param name="dd">The dd.</param>
        /// <param name="cset">The <c>ContourSet</c>.</param>
        public static void DrawContours(DebugDraw dd, ContourSet cset)
        {
            // This overload draws fully opaque, the same as passing an alpha of 1.
            unsafe { Module1.duDebugDrawContours((duDebugDraw*)dd.GetPointer(), cset.GetPointer(), 1.0f); }
        }

        /// <summary>
        /// Draws the polygon mesh.
        /// </summary>
        /// <param name="dd">The dd.</param>
        /// <param name="mesh">The <c>PolyMesh</c>.</param>
        public static void DrawPolyMesh(DebugDraw dd, PolyMesh mesh)
        {
            unsafe { Module1.duDebugDrawPolyMesh((duDebugDraw*)dd.GetPointer(), mesh.GetPointer()); }
        }

        /// <summary>
        /// Draws the mesh detail.
        /// </summary>
        /// <param name="dd">The dd.</param>
        /// <param name="dmesh">The <c>PolyMeshDetail</c>.</param>
        public static void DrawPolyMeshDetail(DebugDraw dd, PolyMeshDetail dmesh)
        {
            unsafe { Module1.duDebugDrawPolyMeshDetail((duDebugDraw*)dd.GetPointer(), dmesh.GetPointer()); }
        }

    }
}
