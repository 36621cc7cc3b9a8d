/*
 * Records the primitive of each Begin and the colour of each Vertex, and counts SetDepthMask and
 * End calls. ToString summarizes them, and Clear resets all four so one instance can measure one
 * drawing call at a time.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Lorreria.RecastManaged.Debug;
using Lorreria.Tools.Math;

namespace RecastExample
{
    /// <summary>
    /// A caller's IDebugDraw that counts what one drawing call delivers.
    /// </summary>
    public class DrawCounter : IDebugDraw
    {
        public readonly List<DebugDrawPrimitives> Primitives = new List<DebugDrawPrimitives>();
        public readonly List<Color> Colours = new List<Color>();
        public int DepthMasks;
        public int Ends;

        public void SetDepthMask(bool mask) => DepthMasks++;

        public void Begin(DebugDrawPrimitives prim, float size) => Primitives.Add(prim);

        public void Vertex(Vector3 vertex, Color col) => Colours.Add(col);

        public void End() => Ends++;

        public override string ToString()
        {
            // Distinct keeps the order of first appearance, so kinds lists the primitives in the
            // order they were first begun.
            string kinds = string.Join(", ", Primitives.Distinct());
            // An empty list prints none, so Colours[0] is read only when at least one vertex
            // arrived.
            string colour = Colours.Count == 0 ? "none" : $"ARGB({Colours[0].A}, {Colours[0].R}, {Colours[0].G}, {Colours[0].B})";
            return $"{Primitives.Count} primitives ({kinds}), {Colours.Count} vertices, first colour {colour}";
        }

        public void Clear()
        {
            Primitives.Clear();
            Colours.Clear();
            DepthMasks = 0;
            Ends = 0;
        }
    }
}
