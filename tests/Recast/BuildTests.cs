/*
 * Runs the Floor build pipeline and checks that its stages agree with each other. The compact
 * heightfield's cell grid is checked against the solid heightfield, span and region counts against
 * the contours, and the polygon mesh against its detail mesh. Other tests compare a ledge-filtered
 * rasterization with a plain one and read raw span columns straight from the native heightfield's
 * memory. They also run monotone region building and mesh merging on fresh results.
 */
using System.Linq;
using Lorreria.RecastManaged.Recast;
using RecastExample;
using Xunit;

namespace Tests.RecastManaged
{
    public unsafe class BuildTests
    {
        [Fact]
        public void BuildStepsTurnTheFloorIntoMeshes()
        {
            using (Floor floor = new Floor())
            {
                CompactHeightfield chf = floor.Compact;
                // The first dimension of the cell grid runs over the heightfield's Width and the
                // second over its Height, as the next two asserts show.
                CompactCell[,] cells = chf.GetAllCells();
                CompactSpan[] spans = chf.GetAllSpans();
                Assert.Equal(floor.Solid.Width, cells.GetLength(0));
                Assert.Equal(floor.Solid.Height, cells.GetLength(1));
                // Every span belongs to exactly one cell, so the cells' Count values add up to the
                // length of the span array.
                Assert.Equal(spans.Length, chf.GetAllCellsFlat().Sum(c => (int)c.Count));

                // The floor's top is the first cell up; the block's stands more than a climb
                // higher, in a region of its own.
                CompactSpan floorSpan = spans[cells[10, 10].Index];
                CompactSpan blockSpan = spans[cells[33, 33].Index];
                Assert.Equal(1, floorSpan.Y);
                Assert.True(blockSpan.Y - floorSpan.Y > Floor.WalkableClimb);
                Assert.NotEqual(floorSpan.Reg, blockSpan.Reg);
                // Region 0 means no region and is left out. Each remaining region should yield one
                // contour.
                int regions = spans.Select(s => s.Reg).Where(r => r != 0).Distinct().Count();
                Assert.Equal(regions, floor.Contours.NConts);

                Assert.True(floor.Mesh.NPolys > 1);
                Assert.Equal(Floor.VertsPerPoly, floor.Mesh.NVP);
                // There is one detail submesh per polygon, and each polygon adds at least one
                // triangle.
                Assert.Equal(floor.Mesh.NPolys, floor.Detail.NMeshes);
                Assert.True(floor.Detail.NTris >= floor.Mesh.NPolys);
            }
        }

        [Fact]
        public void LedgeFilterTakesTheEdgesFromTheWalkableSpans()
        {
            using (Heightfield raw = Floor.Rasterize(2.0f))
            using (Heightfield filtered = Floor.Rasterize(2.0f))
            {
                // Only one of two identical rasterizations is filtered, so any difference in span
                // count comes from the filter.
                Recast.FilterLedgeSpans(Floor.WalkableHeight, Floor.WalkableClimb, filtered);
                Assert.True(Recast.BuildCompactHeightfield(Floor.WalkableHeight, Floor.WalkableClimb, raw, out CompactHeightfield rawChf));
                Assert.True(Recast.BuildCompactHeightfield(Floor.WalkableHeight, Floor.WalkableClimb, filtered, out CompactHeightfield filteredChf));
                using (rawChf)
                using (filteredChf)
                {
                    Assert.True(filteredChf.GetAllSpans().Length < rawChf.GetAllSpans().Length);
                }
            }
        }

        [Fact]
        public void ColumnsListTheirSpansBottomUp()
        {
            using (Heightfield hf = Floor.Rasterize(2.0f))
            {
                // rcHeightfield keeps its array of column span lists at offset 40.
                Recast.rcSpan** columns = *(Recast.rcSpan***)((byte*)hf.GetPointer() + 40);
                // Columns are stored row by row, so cell (x, y) sits at x + y * Width. On a
                // 40-wide heightfield, cell (10, 10) would be slot 410.
                Span floor = new Span(columns[10 + 10 * hf.Width], false);
                Span underBlock = new Span(columns[33 + 33 * hf.Width], false);
                // The floor column holds a single span from 0 to 1, and that span ends the list.
                Assert.Equal(new[] { 0u, 1u }, new[] { floor.HeightMin, floor.HeightMax });
                Assert.True(floor.Next.GetPointer() == null);
                Assert.Equal(new[] { 0u, 1u }, new[] { underBlock.HeightMin, underBlock.HeightMax });
                // Under the block, the floor span is followed by a second span that starts beyond
                // a climb's reach, and there is no third span.
                Assert.True(underBlock.Next.HeightMin > underBlock.HeightMax + Floor.WalkableClimb);
                Assert.True(underBlock.Next.Next.GetPointer() == null);
            }
        }

        [Fact]
        public void MonotoneRegionsAndMergesWork()
        {
            using (Floor floor = new Floor())
            using (Heightfield hf = Floor.Rasterize(2.0f))
            {
                Assert.True(Recast.BuildCompactHeightfield(Floor.WalkableHeight, Floor.WalkableClimb, hf, out CompactHeightfield chf));
                using (chf)
                {
                    // Runs on a compact heightfield of its own, so the regions of floor.Compact
                    // are left as they are.
                    Assert.True(Recast.BuildRegionsMonotone(chf, 0, 8, 20));
                    Assert.Contains(chf.GetAllSpans(), s => s.Reg != 0);
                }

                // Three copies of one mesh are merged, so the counts add up: a mesh of 5 polygons
                // would give 15.
                Assert.True(Recast.MergePolyMeshes(new[] { floor.Mesh, floor.Mesh, floor.Mesh }, out PolyMesh merged));
                Assert.True(Recast.MergePolyMeshDetails(new[] { floor.Detail, floor.Detail, floor.Detail }, out PolyMeshDetail mergedDetail));
                using (merged)
                using (mergedDetail)
                {
                    Assert.Equal(3 * floor.Mesh.NPolys, merged.NPolys);
                    Assert.Equal(3 * floor.Detail.NTris, mergedDetail.NTris);
                }
            }
        }
    }
}
