/*
 * Starts part 002 as a caller does: builds the floor's navigation mesh through Recast's steps,
 * makes one tile of it, loads the tile into a NavMesh and opens a query on it, then draws each
 * structure, logs a failing build step, dumps the compact heightfield and flood-fills the mesh,
 * printing what came back at each step. The first argument sets the block's height (2 by default).
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using Lorreria.RecastManaged.Debug;
using Lorreria.RecastManaged.Detour;
using Lorreria.RecastManaged.Recast;
using Lorreria.Tools.Math;

namespace RecastExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The invariant culture makes "2.5" parse the same whatever the machine's locale is.
            float blockHeight = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 2.0f;
            using (Floor floor = new Floor(blockHeight))
            {
                CompactSpan[] spans = floor.Compact.GetAllSpans();
                Console.WriteLine($"Heightfield: {floor.Solid.Width} x {floor.Solid.Height} cells");
                // Only cells holding at least one span are counted.
                Console.WriteLine($"Compact heightfield: {spans.Length} walkable spans in {floor.Compact.GetAllCellsFlat().Count(c => c.Count > 0)} cells");
                // Region 0 marks spans with no region, so it is left out of the count.
                Console.WriteLine($"Regions: {spans.Select(s => s.Reg).Where(r => r != 0).Distinct().Count()}");
                Console.WriteLine($"Contours: {floor.Contours.NConts}");
                Console.WriteLine($"Poly mesh: {floor.Mesh.NPolys} polygons, {floor.Mesh.NVerts} vertices");
                Console.WriteLine($"Detail mesh: {floor.Detail.NMeshes} meshes, {floor.Detail.NTris} triangles");

                using (NavMeshData data = floor.CreateNavMeshData())
                using (NavMesh mesh = new NavMesh())
                {
                    Console.WriteLine($"Tile data: {data.NavDataSize} bytes");
                    Console.WriteLine($"NavMesh.Init: {mesh.Init(data)}");
                    // The tile is at (0, 0) because the zeroed params block left the tile
                    // coordinates at 0.
                    MeshTile tile = mesh.GetTileAt(0, 0);
                    MeshHeader header = tile.Header;
                    Console.WriteLine($"Tile header: {header.PolyCount} polygons, {header.VertCount} vertices, {header.DetailTriCount} detail triangles, {header.OffMeshConCount} off-mesh connection, {header.BVNodeCount} BV nodes");
                    // A tile's reference has polygon index 0, so it can serve as the base for the
                    // tile's polygon references.
                    PolygonReference tileBase = new PolygonReference(mesh.GetTileRef(tile).Id);
                    // Reuses the tile's salt and tile index with polygon index PolyCount - 1; for
                    // example, 5 polygons give index 4.
                    PolygonReference last = mesh.EncodePolyId(mesh.DecodePolyIdSalt(tileBase), mesh.DecodePolyIdTile(tileBase), (uint)header.PolyCount - 1);
                    // Decodes the reference back into its parts so the printed line shows the
                    // encoding round trip.
                    mesh.DecodePolyId(last, out uint salt, out uint it, out uint ip);
                    Console.WriteLine($"Last polygon: id {last} = salt {salt}, tile {it}, polygon {ip}");

                    using (NavMeshQuery query = new NavMeshQuery())
                    using (QueryFilter filter = new QueryFilter(1, 0))
                    {
                        // 2048 is the number of search nodes the query may use.
                        Console.WriteLine($"NavMeshQuery.Init: {query.Init(mesh, 2048)}");
                        // Include 1 and exclude 0 let through every polygon, since each carries
                        // flag 1.
                        Console.WriteLine($"Query filter: include {filter.IncludeFlags}, exclude {filter.ExcludeFlags}, walkable area cost {filter.GetAreaCost((byte)DefaultAreaType.RC_WALKABLE_AREA)}");
                        // Prints the status returned when no sliced search was started first.
                        Console.WriteLine($"UpdateSlicedFindPath with no path begun: {query.UpdateSlicedFindPath(10)}");
                    }

                    // Draws the structures, with last as the polygon to highlight.
                    Draw(floor, mesh, last);

                    DetourDebug debug = new DetourDebug();
                    // Each nonzero entry marks a polygon reached; the start points are on the
                    // floor and on the block's top.
                    Console.WriteLine($"Flood fill from the floor: {debug.FloodFill(mesh, new[] { new Vector3(3, 0, 3) }).Count(b => b != 0)} of {header.PolyCount} polygons reached");
                    Console.WriteLine($"Flood fill from the block: {debug.FloodFill(mesh, new[] { new Vector3(10, blockHeight, 10) }).Count(b => b != 0)} of {header.PolyCount} polygons reached");
                }

                // The dump goes to a temporary file, whose size is read and which is then deleted.
                string dump = Path.Combine(Path.GetTempPath(), "floor.chf");
                Console.WriteLine($"DumpCompactHeightfield: {RecastDump.DumpCompactHeightfield(floor.Compact, dump)}, {new FileInfo(dump).Length} bytes");
                File.Delete(dump);
            }

            // Creating the wrapper makes it Recast's current context, so the build step below logs
            // through it; disposing it restores the plain context.
            using (RecastContextManagedWrapper log = new RecastContextManagedWrapper())
            using (Heightfield broken = Floor.Rasterize(blockHeight))
            {
                // The handler is subscribed after Rasterize, whose calls use their own context and
                // do not log here.
                log.OnLogMessage += (sender, e) => Console.WriteLine($"Log {e.Category}: {e.Message}");
                // The height of -1 is set after rasterizing, so only BuildCompactHeightfield sees
                // it.
                broken.Height = -1;
                Console.WriteLine($"BuildCompactHeightfield of a heightfield with height -1: {Recast.BuildCompactHeightfield(Floor.WalkableHeight, Floor.WalkableClimb, broken, out CompactHeightfield chf)}");
                chf.Dispose();
            }
        }

        private static void Draw(Floor floor, NavMesh mesh, PolygonReference poly)
        {
            DrawCounter counter = new DrawCounter();
            using (DebugDraw dd = new DebugDraw(counter))
            {
                // Each call starts from a cleared counter, so every printed line covers a single
                // drawing call.
                Action<string, Action> show = (name, draw) =>
                {
                    counter.Clear();
                    draw();
                    Console.WriteLine($"{name}: {counter}");
                };
                show("DrawHeightfieldSolid", () => RecastDebugDraw.DrawHeightfieldSolid(dd, floor.Solid));
                show("DrawHeightfieldWalkable", () => RecastDebugDraw.DrawHeightfieldWalkable(dd, floor.Solid));
                show("DrawCompactHeightfieldSolid", () => RecastDebugDraw.DrawCompactHeightfieldSolid(dd, floor.Compact));
                show("DrawCompactHeightfieldRegions", () => RecastDebugDraw.DrawCompactHeightfieldRegions(dd, floor.Compact));
                show("DrawCompactHeightfieldDistance", () => RecastDebugDraw.DrawCompactHeightfieldDistance(dd, floor.Compact));
                show("DrawRegionConnections", () => RecastDebugDraw.DrawRegionConnections(dd, floor.Contours));
                show("DrawRegionConnections, alpha 0.5", () => RecastDebugDraw.DrawRegionConnections(dd, floor.Contours, 0.5f));
                show("DrawRawContours", () => RecastDebugDraw.DrawRawContours(dd, floor.Contours));
                show("DrawRawContours, alpha 0.5", () => RecastDebugDraw.DrawRawContours(dd, floor.Contours, 0.5f));
                show("DrawContours", () => RecastDebugDraw.DrawContours(dd, floor.Contours));
                show("DrawContours, alpha 0.5", () => RecastDebugDraw.DrawContours(dd, floor.Contours, 0.5f));
                show("DrawPolyMesh", () => RecastDebugDraw.DrawPolyMesh(dd, floor.Mesh));
                show("DrawPolyMeshDetail", () => RecastDebugDraw.DrawPolyMeshDetail(dd, floor.Detail));
                // Draws once for each single DrawNavMeshFlags value, not for combinations of them.
                foreach (DrawNavMeshFlags flags in Enum.GetValues(typeof(DrawNavMeshFlags)))
                {
                    show($"DrawNavMesh, {flags}", () => DetourDebugDraw.DrawNavMesh(dd, mesh, flags));
                }
                show("DrawNavMeshBVTree", () => DetourDebugDraw.DrawNavMeshBVTree(dd, mesh));
                // The counter's first colour shows the colour as it reached the IDebugDraw.
                show("DrawNavMeshPoly in ARGB(255, 200, 100, 50)", () => DetourDebugDraw.DrawNavMeshPoly(dd, mesh, poly, Color.FromArgb(255, 200, 100, 50)));
            }
        }
    }
}
