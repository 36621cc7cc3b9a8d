using System;
using Lorreria.RecastManaged.Detour;
using RecastExample;
using Xunit;

namespace Tests.RecastManaged
{
    /// <summary>
    /// The floor's build results and the one-tile navigation mesh made of them.
    /// </summary>
    public sealed class FloorMesh : IDisposable
    {
        public readonly Floor Floor = new Floor();
        public readonly NavMeshData Data;
        public readonly NavMesh Mesh = new NavMesh();

        public FloorMesh()
        {
            Data = Floor.CreateNavMeshData();
            Assert.True(Mesh.Init(Data).Succeeded);
        }

        /// <summary>
        /// The reference of polygon ip of the only tile.
        /// </summary>
        public PolygonReference Poly(uint ip)
        {
            PolygonReference tileBase = new PolygonReference(Mesh.GetTileRef(Mesh.GetTileAt(0, 0)).Id);
            return Mesh.EncodePolyId(Mesh.DecodePolyIdSalt(tileBase), Mesh.DecodePolyIdTile(tileBase), ip);
        }

        public void Dispose()
        {
            Mesh.Dispose();
            Data.Dispose();
            Floor.Dispose();
        }
    }
}
