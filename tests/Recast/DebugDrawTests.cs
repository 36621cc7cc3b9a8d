/*
 * Sends the Recast and Detour debug drawing calls into a DrawCounter and checks what the counter
 * records. Every call must begin and end its primitives and emit vertices, and navigation mesh
 * drawings must toggle the depth mask twice. The overloads without alpha must match alpha 1, and
 * colours must keep their channels. Only the off-mesh flag may change a navigation mesh drawing,
 * and DebugDraw must survive a second Dispose. xUnit builds the FloorMesh fixture once and shares
 * it with every test in the class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Lorreria.RecastManaged.Debug;
using Lorreria.RecastManaged.Detour;
using RecastExample;
using Xunit;

namespace Tests.RecastManaged
{
    public class DebugDrawTests : IClassFixture<FloorMesh>
    {
        private readonly FloorMesh _f;

        public DebugDrawTests(FloorMesh f)
        {
            _f = f;
        }

        /// <summary>
        /// Wraps a fresh counter, runs one drawing and disposes the DebugDraw before returning. The
        /// counter's records stay readable afterwards.
        /// </summary>
        private static DrawCounter Draw(Action<DebugDraw> draw)
        {
            DrawCounter counter = new DrawCounter();
            using (DebugDraw dd = new DebugDraw(counter))
            {
                draw(dd);
            }
            return counter;
        }

        [Fact]
        public void EveryDrawCallDeliversBeginVerticesAndMatchingEnds()
        {
            Floor floor = _f.Floor;
            NavMesh mesh = _f.Mesh;
            // The keys name each call in failure messages. The " 1" entries pass alpha 1.0f
            // explicitly, for the comparison below.
            var calls = new Dictionary<string, Action<DebugDraw>>
            {
                ["DrawHeightfieldSolid"] = dd => RecastDebugDraw.DrawHeightfieldSolid(dd, floor.Solid),
                ["DrawHeightfieldWalkable"] = dd => RecastDebugDraw.DrawHeightfieldWalkable(dd, floor.Solid),
                ["DrawCompactHeightfieldSolid"] = dd => RecastDebugDraw.DrawCompactHeightfieldSolid(dd, floor.Compact),
                ["DrawCompactHeightfieldRegions"] = dd => RecastDebugDraw.DrawCompactHeightfieldRegions(dd, floor.Compact),
                ["DrawCompactHeightfieldDistance"] = dd => RecastDebugDraw.DrawCompactHeightfieldDistance(dd, floor.Compact),
                ["DrawRegionConnections"] = dd => RecastDebugDraw.DrawRegionConnections(dd, floor.Contours),
                ["DrawRegionConnections 1"] = dd => RecastDebugDraw.DrawRegionConnections(dd, floor.Contours, 1.0f),
                ["DrawRawContours"] = dd => RecastDebugDraw.DrawRawContours(dd, floor.Contours),
                ["DrawRawContours 1"] = dd => RecastDebugDraw.DrawRawContours(dd, floor.Contours, 1.0f),
                ["DrawContours"] = dd => RecastDebugDraw.DrawContours(dd, floor.Contours),
                ["DrawContours 1"] = dd => RecastDebugDraw.DrawContours(dd, floor.Contours, 1.0f),
                ["DrawPolyMesh"] = dd => RecastDebugDraw.DrawPolyMesh(dd, floor.Mesh),
                ["DrawPolyMeshDetail"] = dd => RecastDebugDraw.DrawPolyMeshDetail(dd, floor.Detail),
                ["DrawNavMesh"] = dd => DetourDebugDraw.DrawNavMesh(dd, mesh, DrawNavMeshFlags.DU_DRAWNAVMESH_NONE),
                ["DrawNavMeshBVTree"] = dd => DetourDebugDraw.DrawNavMeshBVTree(dd, mesh),
                ["DrawNavMeshPoly"] = dd => DetourDebugDraw.DrawNavMeshPoly(dd, mesh, _f.Poly(0), Color.Orange),
            };
            // ToDictionary runs each drawing once, each in its own DebugDraw and counter.
            var drawn = calls.ToDictionary(c => c.Key, c => Draw(c.Value));

            foreach (var d in drawn)
            {
                Assert.True(d.Value.Primitives.Count > 0, d.Key + ": no Begin");
                // Equal counts mean that every Begin had its End.
                Assert.True(d.Value.Ends == d.Value.Primitives.Count, d.Key + ": Begin and End do not match");
                Assert.True(d.Value.Colours.Count > 0, d.Key + ": no vertices");
            }
            // The library turns the depth mask off and on around the navigation mesh's drawings.
            Assert.Equal(2, drawn["DrawNavMesh"].DepthMasks);
            Assert.Equal(2, drawn["DrawNavMeshPoly"].DepthMasks);
            // The overloads without alpha draw as alpha 1 does.
            foreach (string name in new[] { "DrawRegionConnections", "DrawRawContours", "DrawContours" })
            {
                // Assert.Equal compares the colour sequences element by element.
                Assert.Equal(drawn[name + " 1"].Colours, drawn[name].Colours);
            }
        }

        [Fact]
        public void ColoursKeepTheirChannelsBothWays()
        {
            // The library packs the walkable area's polygons as red 0, green 192, blue 255, alpha 64.
            DrawCounter polyMesh = Draw(dd => RecastDebugDraw.DrawPolyMesh(dd, _f.Floor.Mesh));
            // The polygon mesh drawing opens with a triangle list.
            Assert.Equal(DebugDrawPrimitives.DU_DRAW_TRIS, polyMesh.Primitives[0]);
            // Packed ARGB values are compared because Color equality also looks at whether a
            // colour is named.
            Assert.Equal(Color.FromArgb(64, 0, 192, 255).ToArgb(), polyMesh.Colours[0].ToArgb());

            // A caller's colour reaches the library and comes back with its red, green and blue;
            // the library draws a single polygon with alpha 64.
            DrawCounter poly = Draw(dd => DetourDebugDraw.DrawNavMeshPoly(dd, _f.Mesh, _f.Poly(0), Color.FromArgb(200, 10, 20, 30)));
            Assert.NotEmpty(poly.Colours);
            // On every vertex, alpha 200 comes back as 64 while 10, 20 and 30 are kept.
            Assert.All(poly.Colours, c => Assert.Equal(Color.FromArgb(64, 10, 20, 30).ToArgb(), c.ToArgb()));
        }

        [Fact]
        public void OnlyTheOffMeshFlagAddsTheConnection()
        {
            // Local helper that draws the fixture's mesh with the given flags.
            DrawCounter Nav(DrawNavMeshFlags flags) => Draw(dd => DetourDebugDraw.DrawNavMesh(dd, _f.Mesh, flags));
            DrawCounter none = Nav(DrawNavMeshFlags.DU_DRAWNAVMESH_NONE);
            DrawCounter offMesh = Nav(DrawNavMeshFlags.DU_DRAWNAVMESH_OFFMESHCONS);
            // Without a query the closed list changes nothing.
            DrawCounter closed = Nav(DrawNavMeshFlags.DU_DRAWNAVMESH_CLOSEDLIST);
            DrawCounter both = Nav(DrawNavMeshFlags.DU_DRAWNAVMESH_OFFMESHCONS | DrawNavMeshFlags.DU_DRAWNAVMESH_CLOSEDLIST);

            // The connection adds both primitives and vertices.
            Assert.True(offMesh.Primitives.Count > none.Primitives.Count);
            Assert.True(offMesh.Colours.Count > none.Colours.Count);
            // The closed list flag alone draws the same primitive sequence and vertex count as no
            // flags. Adding it to the off-mesh flag changes nothing either.
            Assert.Equal(none.Primitives, closed.Primitives);
            Assert.Equal(none.Colours.Count, closed.Colours.Count);
            Assert.Equal(offMesh.Primitives, both.Primitives);
            Assert.Equal(offMesh.Colours.Count, both.Colours.Count);
        }

        [Fact]
        public void DisposeTwiceIsHarmless()
        {
            DebugDraw dd = new DebugDraw(new DrawCounter());
            dd.Dispose();
            // The second Dispose must not throw.
            Assert.Null(Record.Exception(() => dd.Dispose()));
        }
    }
}
