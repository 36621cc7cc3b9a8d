/*
 * Checks the navigation mesh wrapper against a mesh built from the floor and against a tiled mesh
 * set up by hand. The one-tile test reads the tile's header, its off-mesh connection, its first
 * ground polygon and that polygon's first link. The tiled test traces polygon ids through their
 * salt, tile and polygon bit fields. Other tests cover refused data, stale references, writes of
 * polygon flags and area, and Dispose on owned and borrowed wrappers.
 */
using System.Linq;
using Lorreria.RecastManaged.Detour;
using Lorreria.RecastManaged.Recast;
using Lorreria.Tools.Math;
using RecastExample;
using Xunit;

namespace Tests.RecastManaged
{
    public unsafe class NavMeshTests
    {
        [Fact]
        public void OneTileMeshShowsItsTile()
        {
            using (Floor floor = new Floor())
            using (NavMeshData data = floor.CreateNavMeshData())
            using (NavMesh mesh = new NavMesh())
            {
                // Read before Init, so it can be compared with the tile's data afterwards.
                int dataSize = data.NavDataSize;
                Assert.True(mesh.Init(data).Succeeded);
                // Data for one tile sets up a mesh with a single tile slot.
                Assert.Equal(1, mesh.GetMaxTiles());
                MeshTile tile = mesh.GetTileAt(0, 0);
                Assert.Equal(mesh.GetTileRefAt(0, 0).Id, mesh.GetTileRef(tile).Id);
                // Tile 0, the tile at (0, 0) and the only entry of GetAllTiles are the same native
                // tile.
                Assert.True(mesh.GetTile(0).GetPointer() == tile.GetPointer());
                Assert.True(mesh.GetAllTiles().Single().GetPointer() == tile.GetPointer());
                Assert.Null(tile.Next);
                // The tile carries the flag by which Detour frees its data when the tile is
                // removed.
                Assert.Equal(TileFlags.DT_TILE_FREE_DATA, tile.Flags);
                // The tile's data has the size of what was handed to Init.
                Assert.Equal(dataSize, tile.Data.NavDataSize);

                // One polygon more than the poly mesh: the off-mesh connection, with its two ends.
                MeshHeader header = tile.Header;
                int last = header.PolyCount - 1;
                Assert.Equal(0x444E4156, header.Magic);
                Assert.Equal(floor.Mesh.NPolys + 1, header.PolyCount);
                Assert.Equal(floor.Mesh.NVerts + 2, header.VertCount);
                // Detail meshes and triangles come from the polygon mesh alone, because the
                // off-mesh connection has none.
                Assert.Equal(floor.Mesh.NPolys, header.DetailMeshCount);
                Assert.Equal(floor.Detail.NTris, header.DetailTriCount);
                Assert.Equal(1, header.OffMeshConCount);
                // The off-mesh polygon follows all the ground polygons, so its base is the last
                // index.
                Assert.Equal(last, header.OffMeshBase);
                Assert.True(header.BVNodeCount > 0);

                // Pointer arithmetic on the tile's polygon array picks the last polygon.
                Poly jump = new Poly(tile.Polys + last, false);
                Assert.Equal((byte)PolyType.OffmeshConnection, jump.Type);
                Assert.Equal((byte)DefaultAreaType.RC_WALKABLE_AREA, jump.Area);
                Assert.Equal(2, jump.VertCount);
                Assert.Equal(1, jump.Flags);
                OffMeshConnection con = new OffMeshConnection(tile.OffMeshCons, false);
                Assert.Equal(Floor.JumpStart, con.Start);
                Assert.Equal(Floor.JumpEnd, con.End);
                Assert.Equal(Floor.AgentRadius, con.Radius);
                // The connection refers back to its polygon by index.
                Assert.Equal((ushort)last, con.PolyIndex);
                // Flags is masked, so other bits in it may be set.
                Assert.Equal(DirectionFlags.Bidirectional, con.Flags & DirectionFlags.Bidirectional);

                // Every ground polygon of the floor borders another, so each has a first link.
                Poly ground = new Poly(tile.Polys, false);
                Assert.Equal((byte)PolyType.Ground, ground.Type);
                // firstLink is an index into the tile's link array.
                Link link = new Link(tile.Links + tile.Polys->firstLink, false);
                // The link's salt equals the tile's, so the link leads to a polygon of the same
                // tile.
                Assert.Equal(mesh.DecodePolyIdSalt(new PolygonReference(mesh.GetTileRef(tile).Id)), mesh.DecodePolyIdSalt(link.Ref));
                Assert.True(link.Edge < ground.VertCount);
                Assert.True(new PolyDetail(tile.DetailMeshes, false).TriCount > 0);
            }
        }

        [Fact]
        public void TiledMeshEncodesIdsWithItsOwnBitWidths()
        {
            using (NavMeshParams p = new NavMeshParams())
            using (NavMesh mesh = new NavMesh())
            {
                p.Origin = new Vector3(0, 0, 0);
                p.TileWidth = 10;
                p.TileHeight = 10;
                p.MaxTiles = 4;
                p.MaxPolys = 64;
                Assert.True(mesh.Init(p).Succeeded);
                Assert.Equal(4, mesh.GetMaxTiles());
                // A mesh set up from parameters holds no tiles until one is added.
                Assert.Empty(mesh.GetAllTiles());
                Assert.Null(mesh.GetTileAt(0, 0));

                // 4 tiles take 2 bits and 64 polygons 6, so the salt starts at bit 8.
                PolygonReference id = mesh.EncodePolyId(5, 3, 17);
                // With these bit widths, (5 << 8) | (3 << 6) | 17 is 1280 + 192 + 17 = 1489.
                Assert.Equal((5u << 8) | (3u << 6) | 17u, id.Id);
                mesh.DecodePolyId(id, out uint salt, out uint it, out uint ip);
                Assert.Equal(new[] { 5u, 3u, 17u }, new[] { salt, it, ip });
                // The single-field decoders agree with the three-field DecodePolyId.
                Assert.Equal(new[] { 5u, 3u, 17u }, new[] { mesh.DecodePolyIdSalt(id), mesh.DecodePolyIdTile(id), mesh.DecodePolyIdPoly(id) });
            }
        }

        [Fact]
        public void BadDataAndBadReferencesFail()
        {
            // 128 bytes counting from 0 to 127, which carry no valid header magic.
            byte[] garbage = Enumerable.Range(0, 128).Select(i => (byte)i).ToArray();
            using (NavMeshData data = new NavMeshData(garbage, 0, garbage.Length))
            using (NavMesh mesh = new NavMesh())
            {
                Status status = mesh.Init(data);
                Assert.True(status.Failed);
                Assert.True(status.HasFlag(StatusDetailFlag.WrongMagic));
                // Still owned: the bytes stay readable until the data is disposed.
                Assert.Equal(garbage, data.GetNavData());
            }

            using (Floor floor = new Floor())
            using (NavMeshData data = floor.CreateNavMeshData())
            using (NavMesh mesh = new NavMesh())
            {
                mesh.Init(data);
                TileReference tile = mesh.GetTileRefAt(0, 0);
                PolygonReference slot = new PolygonReference(tile.Id);
                // Same tile slot and polygon 0, but with a salt one higher than the tile's own.
                PolygonReference stale = mesh.EncodePolyId(mesh.DecodePolyIdSalt(slot) + 1, mesh.DecodePolyIdTile(slot), 0);
                // Removal compares the salt, so the stale reference fails. The current reference
                // then succeeds and empties the slot.
                Assert.True(mesh.RemoveTile(new TileReference(stale.Id)).Failed);
                Assert.True(mesh.RemoveTile(tile).Succeeded);
                Assert.Null(mesh.GetTileAt(0, 0));
            }
        }

        [Fact]
        public void PolygonFlagsAndAreaAreSetInTheTile()
        {
            using (Floor floor = new Floor())
            using (NavMeshData data = floor.CreateNavMeshData())
            using (NavMesh mesh = new NavMesh())
            {
                mesh.Init(data);
                // A tile reference carries polygon index 0, so its id also serves as the reference
                // of the first polygon.
                PolygonReference first = new PolygonReference(mesh.GetTileRefAt(0, 0).Id);
                mesh.SetPolyFlags(first, 5);
                mesh.SetPolyArea(first, 7);
                Poly poly = new Poly(mesh.GetTileAt(0, 0).Polys, false);
                Assert.Equal(5, poly.Flags);
                Assert.Equal(7, poly.Area);
                // Detour packs area and type into one byte of dtPoly, so this checks that
                // SetPolyArea kept the type.
                Assert.Equal((byte)PolyType.Ground, poly.Type);
            }
        }

        [Fact]
        public void OwnersFreeOnceAndBorrowersNever()
        {
            using (Floor floor = new Floor())
            using (NavMeshData data = floor.CreateNavMeshData())
            {
                // Not in a using, because the test disposes it twice.
                NavMesh mesh = new NavMesh();
                mesh.Init(data);
                MeshTile borrowed = mesh.GetTileAt(0, 0);
                // Disposing wrappers obtained from the mesh leaves the native tile readable, as
                // the next assert shows.
                borrowed.Dispose();
                borrowed.Header.Dispose();
                Assert.Equal(floor.Mesh.NPolys + 1, mesh.GetTileAt(0, 0).Header.PolyCount);
                mesh.Dispose();
                // The second Dispose must not throw.
                mesh.Dispose();
            }

            // Freshly made wrappers also take Dispose, and the heightfield and the parameters take
            // it twice.
            CompactHeightfield chf = new CompactHeightfield();
            chf.Dispose();
            chf.Dispose();
            new NavMeshQuery().Dispose();
            NavMeshParams p = new NavMeshParams();
            p.Dispose();
            p.Dispose();
        }
    }
}
