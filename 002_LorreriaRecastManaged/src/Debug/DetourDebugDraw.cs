using System.Drawing;
using Lorreria.Tools.Math;
using Lorreria.RecastManaged.Detour;

namespace Lorreria.RecastManaged.Debug
{
    public class DetourDebugDraw
    {
        /// <summary>
        /// Draws the navigation mesh.
        /// </summary>
        /// <param name="dd">The dd.</param>
        /// <param name="mesh">The mesh.</param>
        /// <param name="flags">The flags.</param>
        public static void DrawNavMesh(DebugDraw dd, NavMesh mesh, DrawNavMeshFlags flags)
        {
            // The cast keeps only the low byte, so any flag added later must fit in 8 bits.
            unsafe { Module1.duDebugDrawNavMesh((duDebugDraw*)dd.GetPointer(), mesh.GetPointer(), (byte)flags); }
        }

        /// <summary>
        /// Draws the bounding volume tree of the mesh .
        /// </summary>
        /// <param name="dd">The dd.</param>
        /// <param name="mesh">The mesh.</param>
        public static void DrawNavMeshBVTree(DebugDraw dd, NavMesh mesh)
        {
            unsafe { Module1.duDebugDrawNavMeshBVTree((duDebugDraw*)dd.GetPointer(), mesh.GetPointer()); }
        }

        /// <summary>
        /// Draws a polygon of the mesh.
        /// </summary>
        /// <param name="dd">The dd.</param>
        /// <param name="mesh">The mesh.</param>
        /// <param name="ref">Polygon reference.</param>
        /// <param name="col">Colour of the polygon.</param>
        public static void DrawNavMeshPoly(DebugDraw dd, NavMesh mesh, PolygonReference @ref, Color col)
        {
            // The colour is packed with red in the lowest byte and alpha in the highest, the
            // reverse of Color.ToArgb for red and blue. For example, opaque red (A=255, R=255,
            // G=0, B=0) becomes 0xFF0000FF.
            // Shifting a byte promotes it to int, so alpha 255 shifted by 24 gives a negative int;
            // the uint cast keeps the same bit pattern.
            unsafe { Module1.duDebugDrawNavMeshPoly((duDebugDraw*)dd.GetPointer(), mesh.GetPointer(), @ref.Id, (uint)(col.A << 24 | col.B << 16 | col.G << 8 | col.R)); }
        }
    }
}
