using System.Collections.Generic;
using Lorreria.Tools.Math;
using Lorreria.RecastManaged.Detour;

namespace Lorreria.RecastManaged.Debug
{
    public class DetourDebug
    {
        /// <summary>
        /// Rounds up to the next power of two, and returns a power of two unchanged. For example, 5
        /// becomes 8 and 8 stays 8. An input of 0 wraps around and returns 0.
        /// </summary>
        private uint nextPow2(uint v)
        {
            v = v - 1u;
            v = v | v >> 1;
            v = v | v >> 2;
            v = v | v >> 4;
            v = v | v >> 8;
            v = v | v >> 16;
            return v + 1u;
        }

        /// <summary>
        /// Marks the polygons reachable over the mesh's links from the polygon nearest each start
        /// point: one byte per polygon, tile by tile in GetAllTiles order and by polygon index
        /// within a tile, 1 where reached and 0 elsewhere.
        /// </summary>
        public unsafe List<byte> FloodFill(NavMesh mesh, Vector3[] startPoints)
        {
            List<byte> reached = new List<byte>();
            // Where each tile's polygons start in the result, by tile index.
            Dictionary<uint, int> tileStart = new Dictionary<uint, int>();
            foreach (MeshTile tile in mesh.GetAllTiles())
            {
                tileStart[mesh.DecodePolyIdTile(new PolygonReference(mesh.GetTileRef(tile).Id))] = reached.Count;
                reached.AddRange(new byte[tile.Header.PolyCount]);
            }

            Stack<uint> open = new Stack<uint>();
            dtNavMeshQuery* query = NativeMethods.dtAllocNavMeshQuery();
            NativeMethods.InitNavMeshQuery(query, mesh.GetPointer(), 2048);
            // A start point takes the nearest polygon within 2 units across and 4 up or down.
            float* halfExtents = stackalloc float[] { 2.0f, 4.0f, 2.0f };
            float* nearestPoint = stackalloc float[3];
            foreach (Vector3 point in startPoints)
            {
                Vector3 center = point;
                uint nearest = 0;
                NativeMethods.FindNearestPoly(query, &center.X, halfExtents, QueryFilter.Default.GetPointer(), &nearest, nearestPoint);
                if (nearest != 0)
                {
                    open.Push(nearest);
                }
            }
            NativeMethods.dtFreeNavMeshQuery(query);

            while (open.Count > 0)
            {
                PolygonReference poly = new PolygonReference(open.Pop());
                uint it = mesh.DecodePolyIdTile(poly);
                uint ip = mesh.DecodePolyIdPoly(poly);
                int index = tileStart[it] + (int)ip;
                if (reached[index] != 0)
                {
                    continue;
                }
                reached[index] = 1;
                MeshTile tile = mesh.GetTile((int)it);
                for (uint k = tile.Polys[ip].firstLink; k != DT_NULL_LINK; )
                {
                    Link link = new Link(tile.Links + k, false);
                    open.Push(link.Ref.Id);
                    k = link.Next;
                }
            }
            return reached;
        }

        /// <summary>
        /// Ends a polygon's list of links.
        /// </summary>
        private const uint DT_NULL_LINK = 0xffffffff;
    }
}
