/*
 * Covers navigation tile data copied from a byte array, query initialisation and sliced path
 * status. It also covers tile loader storage in a query's leading slots, and the flag, cost and
 * randomization settings of both filter types. The tile loader test builds its query on three
 * stack slots laid out like the query block: user data, then the loader callback, then the query
 * pointer. It then reads those slots directly.
 */
using System;
using System.Runtime.InteropServices;
using Lorreria.RecastManaged;
using Lorreria.RecastManaged.Detour;
using RecastExample;
using Xunit;

namespace Tests.RecastManaged
{
    public unsafe class DataAndQueryTests
    {
        [Fact]
        public void TileDataCopiedFromBytesLoadsAndKeepsTheCreateParams()
        {
            byte[] bytes;
            using (Floor floor = new Floor())
            using (NavMeshData built = floor.CreateNavMeshData())
            {
                // Four leading bytes make the copy start at a nonzero offset. GetNavData writes
                // from offset 4, and the constructor reads the rest from 4, so 4 + N bytes yield N
                // bytes of data.
                bytes = new byte[built.NavDataSize + 4];
                built.GetNavData(bytes, 4);
            }

            NavMeshData copy = new NavMeshData(bytes, 4, bytes.Length - 4);
            using (NavMesh mesh = new NavMesh())
            {
                Assert.Equal(bytes.Length - 4, copy.GetNavData().Length);
                Assert.True(mesh.Init(copy).Succeeded);
                // The mesh owns the copy now: disposing the data leaves the tile's bytes alone.
                copy.Dispose();
                MeshHeader header = mesh.GetTileAt(0, 0).Header;
                Assert.Equal(Floor.AgentHeight, header.WalkableHeight);
                Assert.Equal(Floor.AgentRadius, header.WalkableRadius);
                Assert.Equal(Floor.AgentClimb, header.WalkableClimb);
                // The quantization factor is the reciprocal of the cell size, compared to three
                // decimals. A cell size of 0.5 would give 2.
                Assert.Equal(1.0f / Floor.CellSize, header.BVQuantFactor, 3);
            }
        }

        [Fact]
        public void QueryInitsOnTheMeshAndReportsItsSlicedPathStatus()
        {
            using (Floor floor = new Floor())
            using (NavMeshData data = floor.CreateNavMeshData())
            using (NavMesh mesh = new NavMesh())
            using (NavMeshQuery query = new NavMeshQuery())
            {
                mesh.Init(data);
                // int.MaxValue nodes is refused with an invalid-parameter status. The same query
                // then accepts 2048.
                Status refused = query.Init(mesh, int.MaxValue);
                Assert.True(refused.Failed);
                Assert.True(refused.HasFlag(StatusDetailFlag.InvalidParam));
                Assert.True(query.Init(mesh, 2048).Succeeded);
                // No sliced path was started, so the update reports neither progress nor success.
                Status sliced = query.UpdateSlicedFindPath(10);
                Assert.False(sliced.InProgress);
                Assert.False(sliced.Succeeded);
            }
        }

        [Fact]
        public void TileLoaderIsStoredReplacedAndCleared()
        {
            // A caller's query block: the loader's user data and callback lead it.
            IntPtr* slots = stackalloc IntPtr[3];
            using (NavMeshQuery query = new NavMeshQuery((dtNavMeshQuery*)slots, false))
            {
                int calls = 0;
                query.SetTileLoaderFunction((x, y) => { calls++; return false; });
                LoadTileDelegate second = (x, y) => { calls += 10; return x == 3 && y == 4; };
                // The second call replaces the first: slot 0 now holds a GCHandle whose target is
                // the second delegate.
                query.SetTileLoaderFunction(second);
                Assert.Same(second, GCHandle.FromIntPtr(slots[0]).Target);

                // Slot 1 is read as a cdecl function that takes x, y and the user data and returns
                // a byte.
                var loader = (delegate* unmanaged[Cdecl]<int, int, IntPtr, byte>)slots[1];
                // Called with slot 0's handle, it runs the second delegate. calls goes from 0 to
                // 10, which shows the first delegate was dropped, and (3, 4) returns true as 1.
                Assert.Equal(1, loader(3, 4, slots[0]));
                Assert.Equal(10, calls);
                GCHandle other = GCHandle.Alloc("not a loader");
                // A handle whose target is not a loader delegate gives 0, and so does a zero user
                // data below.
                Assert.Equal(0, loader(3, 4, GCHandle.ToIntPtr(other)));
                other.Free();
                Assert.Equal(0, loader(3, 4, IntPtr.Zero));

                // Passing null clears both slots instead of storing a handle.
                query.SetTileLoaderFunction(null);
                Assert.Equal(IntPtr.Zero, slots[0]);
                Assert.Equal(IntPtr.Zero, slots[1]);
            }
        }

        [Fact]
        public void FiltersKeepTheirFlagsCostsAndFactors()
        {
            // The default filter includes every flag bit and excludes none.
            Assert.Equal(ushort.MaxValue, QueryFilter.Default.IncludeFlags);
            Assert.Equal(0, QueryFilter.Default.ExcludeFlags);
            using (QueryFilter filter = new QueryFilter(3, 4))
            {
                Assert.Equal(3, filter.IncludeFlags);
                Assert.Equal(4, filter.ExcludeFlags);
                // Area 63 starts at cost 1.0, and setting its cost leaves the flags untouched.
                Assert.Equal(1.0f, filter.GetAreaCost(63));
                filter.SetAreaCost(63, 2.5f);
                Assert.Equal(2.5f, filter.GetAreaCost(63));
                Assert.Equal(3, filter.IncludeFlags);
            }

            RandomizedQueryFilter randomized = new RandomizedQueryFilter();
            // A new randomized filter starts with both factors at 1, the no-randomization value
            // that Clear also restores.
            Assert.Equal(new[] { 1.0f, 1.0f }, new[] { randomized.MinRandomizationFactor, randomized.MaxRandomizationFactor });
            randomized.SetRandomizationFactors(0.5f, 2.0f);
            // Setting only the maximum keeps the minimum from the pair set just before.
            randomized.MaxRandomizationFactor = 3.0f;
            Assert.Equal(new[] { 0.5f, 3.0f }, new[] { randomized.MinRandomizationFactor, randomized.MaxRandomizationFactor });
            Assert.Equal(ushort.MaxValue, randomized.IncludeFlags);
            randomized.Clear();
            Assert.Equal(new[] { 1.0f, 1.0f }, new[] { randomized.MinRandomizationFactor, randomized.MaxRandomizationFactor });
            // A factor changed just before Dispose does not carry into the next filter, which
            // starts at 1 again.
            randomized.MinRandomizationFactor = 0.25f;
            randomized.Dispose();
            using (RandomizedQueryFilter next = new RandomizedQueryFilter())
            {
                Assert.Equal(1.0f, next.MinRandomizationFactor);
            }
        }
    }
}
