/*
 * Wraps a native Detour navigation mesh. Initialization, tile removal and lookup, and polygon flag
 * and area changes go through NativeMethods. Tile references, polygon id encoding and decoding,
 * and tile enumeration are computed in managed code from fields read straight out of the native
 * object: the maximum tile count at 48, the tile array at 80, and the salt, tile and polygon bit
 * counts at 88, 92 and 96. Every tile returned is a non-owning MeshTile over a slot of the mesh's
 * own array, stepped with a 104-byte stride.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Lorreria.RecastManaged.Detour
{
    public partial class NavMesh : IDisposable
    {
        private unsafe dtNavMesh* _mesh;
        private bool _destructWithMe;
        private bool _disposed;

        public unsafe NavMesh(dtNavMesh* mesh, [MarshalAs(UnmanagedType.U1)] bool destructWithMe)
        {
            _mesh = mesh;
            _destructWithMe = destructWithMe;
            _disposed = false;
        }

        public unsafe NavMesh()
        {
            _mesh = NativeMethods.dtAllocNavMesh();
            _destructWithMe = true;
            _disposed = false;
        }

        public unsafe dtNavMesh* GetPointer()
        {
            return _mesh;
        }

        /// <summary>
        /// Asks the mesh to free the buffer itself through DT_TILE_FREE_DATA. Bit 30 of the status
        /// is Detour's success flag. Only when that bit is set does the NavMeshData stop owning the
        /// buffer, so the two sides never both free the same bytes. On failure the caller still
        /// owns the data.
        /// </summary>
        public unsafe Status Init(NavMeshData data)
        {
            UInt32 status = NativeMethods.InitNavMesh(_mesh, data.NavData, data.NavDataSize, (Int32)TileFlags.DT_TILE_FREE_DATA);
            if (((status >> 30) & 1) != 0)
            {
                data.OwnsData = false;
            }
            return new Status(status);
        }

        public unsafe Status Init(NavMeshParams @params)
        {
            return new Status(NativeMethods.InitNavMesh(_mesh, @params.GetPointer()));
        }

        public unsafe Status RemoveTile(TileReference @ref)
        {
            return new Status(NativeMethods.RemoveTile(_mesh, @ref.Id, null, null));
        }

        /// <summary>
        /// Returns null when no tile is at x, y, and otherwise a non-owning wrapper.
        /// </summary>
        public unsafe MeshTile GetTileAt(Int32 x, int y)
        {
            dtMeshTile * mt = NativeMethods.GetTileAt(_mesh, x, y);
            return mt == null ? null : new MeshTile(mt, false);
        }

        public unsafe TileReference GetTileRefAt(Int32 x, int y)
        {
            return new TileReference(NativeMethods.GetTileRefAt(_mesh, x, y));
        }

        /// <summary>
        /// Rebuilds the tile reference in managed code from fields of the native mesh (tile array
        /// at offset 80, tile bits at 92, polygon bits at 96).
        /// </summary>
        public unsafe TileReference GetTileRef(MeshTile tile)
        {
            UInt32 id;
            dtMeshTile * t = tile.GetPointer();
            if (t == null)
            {
                id = 0;
            }
            else
            {
                UInt32 polyBits = (UInt32)(*(Int32*)((IntPtr)_mesh + 96));
                dtMeshTile* tiles = *(dtMeshTile**)((IntPtr)_mesh + 80);
                // The slot index is the byte distance from the start of the tile array divided by
                // the 104-byte stride.
                UInt32 index = (UInt32)(((Byte*)t - (Byte*)tiles) / 104);
                // From the highest bits down, the reference holds the salt, then the slot index,
                // then a zero polygon part. With 4 polygon bits, 3 tile bits, salt 2 and slot 5
                // the id is 2<<7 | 5<<4 = 256 + 80 = 336.
                id = index << (Int32)polyBits | (UInt32)(*(Int32*)t) << *(Int32*)((IntPtr)_mesh + 92) + (Int32)polyBits;
            }
            return new TileReference(id);
        }

        public unsafe Int32 GetMaxTiles()
        {
            return *(Int32*)((IntPtr)_mesh + 48);
        }

        /// <summary>
        /// i is not checked. It must lie in 0 to GetMaxTiles() - 1, and the slot it names may be
        /// empty, with a null header.
        /// </summary>
        public unsafe MeshTile GetTile(Int32 i)
        {
            dtMeshTile * mt = (dtMeshTile*)(*(Byte**)((IntPtr)_mesh + 80) + i * 104);
            return mt == null ? null : new MeshTile(mt, false);
        }

        public unsafe void SetPolyFlags(PolygonReference @ref, UInt16 flags)
        {
            NativeMethods.SetPolyFlags(_mesh, @ref.Id, flags);
        }

        public unsafe void SetPolyArea(PolygonReference @ref, Byte area)
        {
            NativeMethods.SetPolyArea(_mesh, @ref.Id, area);
        }

        public unsafe PolygonReference EncodePolyId(UInt32 salt, UInt32 it, UInt32 ip)
        {
            UInt32 polyBits = (UInt32)(*(Int32*)((IntPtr)_mesh + 96));
            // Shift binds looser than +, so salt moves left by tile bits plus polygon bits. With 4
            // polygon bits, 3 tile bits, salt 2, tile 5 and polygon 9 the id is 256 + 80 + 9 =
            // 345.
            return new PolygonReference(salt << *(Int32*)((IntPtr)_mesh + 92) + (Int32)polyBits | it << (Int32)polyBits | ip);
        }

        /// <summary>
        /// Reverses EncodePolyId. The salt is masked by the salt bit count at offset 88, and the
        /// tile and polygon parts by their own bit counts.
        /// </summary>
        public unsafe void DecodePolyId(PolygonReference @ref, out UInt32 salt, out UInt32 it, out UInt32 ip)
        {
            UInt32 id = @ref.Id;
            UInt32 poly_bits = (UInt32)(*(Int32*)((IntPtr)_mesh + 96));
            UInt32 poly_mask = (1u << (Int32)poly_bits) - 1u;
            UInt32 tile_bits = (UInt32)(*(Int32*)((IntPtr)_mesh + 92));
            UInt32 tile_mask = (1u << (Int32)tile_bits) - 1u;
            // For 345 with the bit counts above: ip = 345 & 15 = 9 and it = (345 >> 4) & 7 = 5.
            // The salt is 345 >> 7 = 2, provided the salt mask keeps both of its bits.
            salt = id >> (Int32)(tile_bits + poly_bits) & (1u << *(Int32*)((IntPtr)_mesh + 88)) - 1u;
            it = id >> (Int32)poly_bits & tile_mask;
            ip = poly_mask & id;
        }

        public unsafe UInt32 DecodePolyIdSalt(PolygonReference @ref)
        {
            return @ref.Id >> *(Int32*)((IntPtr)_mesh + 96) + *(Int32*)((IntPtr)_mesh + 92) & (1u << *(Int32*)((IntPtr)_mesh + 88)) - 1u;
        }

        public unsafe UInt32 DecodePolyIdTile(PolygonReference @ref)
        {
            return @ref.Id >> *(Int32*)((IntPtr)_mesh + 96) & (1u << *(Int32*)((IntPtr)_mesh + 92)) - 1u;
        }

        public unsafe UInt32 DecodePolyIdPoly(PolygonReference @ref)
        {
            return (1u << *(Int32*)((IntPtr)_mesh + 96)) - 1u & @ref.Id;
        }

        public unsafe List<MeshTile> GetAllTiles()
        {
            if (_mesh == null)
            {
                return null;
            }
            List<MeshTile> tiles = new List<MeshTile>();
            // Walks every slot up to the maximum tile count and keeps only slots whose header
            // pointer at tile offset 8 is set, so empty slots are skipped. A mesh with no tiles
            // gives an empty list.
            for (Int32 i = 0; i < *(Int32*)((IntPtr)_mesh + 48); i++)
            {
                dtMeshTile* tile = (dtMeshTile*)(*(Byte**)((IntPtr)_mesh + 80) + i * 104);
                if (tile != null && *(IntPtr*)((IntPtr)tile + 8) != IntPtr.Zero)
                {
                    tiles.Add(new MeshTile(tile, false));
                }
            }
            return tiles;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            ReleaseNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
