/*
 * Flood-fills the shared floor mesh from start points and checks which polygons each start
 * reaches. Fill returns one byte per tile polygon: 1 where the polygon is reached and 0 elsewhere.
 * The floor start reaches every polygon but one, including the off-mesh connection's polygon. The
 * block start reaches a single polygon, and a start off the mesh reaches none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorreria.RecastManaged.Debug;
using Lorreria.RecastManaged.Detour;
using Lorreria.Tools.Math;
using RecastExample;
using Xunit;

namespace Tests.RecastManaged
{
    public class FloodFillTests : IClassFixture<FloorMesh>
    {
        private static readonly Vector3 OnFloor = new Vector3(3, 0, 3);
        /// <summary>
        /// On top of the block. The asserts treat its polygon as the one the floor cannot reach.
        /// </summary>
        private static readonly Vector3 OnBlock = new Vector3(10, 2, 10);

        private readonly NavMesh _mesh;
        private readonly MeshHeader _header;

        public FloodFillTests(FloorMesh f)
        {
            _mesh = f.Mesh;
            _header = _mesh.GetTileAt(0, 0).Header;
        }

        private List<byte> Fill(params Vector3[] startPoints) => new DetourDebug().FloodFill(_mesh, startPoints);

        [Fact]
        public void FloorReachesAllButTheIslandAndTheBlockOnlyItself()
        {
            List<byte> fromFloor = Fill(OnFloor);
            List<byte> fromBlock = Fill(OnBlock);

            Assert.Equal(_header.PolyCount, fromFloor.Count);
            Assert.Equal(_header.PolyCount - 1, fromFloor.Count(b => b == 1));
            // OffMeshBase is the index of the connection's polygon, which the floor reaches
            // through the connection.
            Assert.Equal(1, fromFloor[_header.OffMeshBase]);
            Assert.Equal(1, fromBlock.Count(b => b == 1));
            // The island is the one polygon the floor does not reach.
            Assert.All(Enumerable.Range(0, _header.PolyCount), i => Assert.Equal(1, fromFloor[i] + fromBlock[i]));
            // Each start point starts its own fill.
            Assert.All(Fill(OnFloor, OnBlock), b => Assert.Equal(1, b));
        }

        [Fact]
        public void StartPointOffTheMeshReachesNothing()
        {
            // Far outside the floor. Nothing is reached, yet the list still has one zero per
            // polygon.
            List<byte> reached = Fill(new Vector3(-10, 0, -10));
            Assert.Equal(_header.PolyCount, reached.Count);
            Assert.All(reached, b => Assert.Equal(0, b));
        }
    }
}
