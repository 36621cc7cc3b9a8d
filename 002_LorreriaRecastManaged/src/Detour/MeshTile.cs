/*
 * Presents a native Detour tile as managed properties by reading scalars and pointers at fixed
 * offsets of its block. Fields that point to other structures come back either as raw pointers or
 * as new non-owning wrappers: MeshHeader for the header and MeshTile for the next tile. These
 * wrappers are created on every get and free nothing. NavMesh hands out tiles only with
 * destructWithMe false, and only the parameterless constructor makes an owning wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Lorreria.RecastManaged.Detour
{
    /// <summary>
    /// Wraps a native dtMeshTile of 104 bytes. NavMesh steps through its tile array with the same
    /// 104-byte stride.
    /// </summary>
    public class MeshTile : IDisposable
    {
        private unsafe dtMeshTile* _mt;
        private bool _destructWithMe;
        private bool _disposed;

        public unsafe MeshTile(dtMeshTile* mt, [MarshalAs(UnmanagedType.U1)] bool destructWithMe)
        {
            _mt = mt;
            _destructWithMe = destructWithMe;
            _disposed = false;
        }
        public unsafe MeshTile()
        {
            _mt = (dtMeshTile*)NativeMethods.Allocate(104);
            _destructWithMe = true;
            _disposed = false;
        }

        private unsafe void ReleaseNative()
        {
            if (!_disposed && _destructWithMe)
            {
                NativeMethods.Free(_mt);
                _mt = null;
                _disposed = true;
            }
        }

        /// <summary>
        /// NavMesh.GetTileRef uses this pointer to work out the tile's slot index in the mesh's
        /// tile array.
        /// </summary>
        public unsafe dtMeshTile* GetPointer()
        {
            return _mt;
        }

        /// <summary>
        /// Stored as a 4-byte Int32, and the casts keep the bit pattern, so values above
        /// Int32.MaxValue round-trip. NavMesh.GetTileRef reads this same field as the salt of the
        /// reference.
        /// </summary>
        public unsafe UInt32 Salt
        {
            get { return (UInt32)(*(Int32*)_mt); }
            set { *(Int32*)_mt = (Int32)value; }
        }

        public unsafe UInt32 LinksFreeList
        {
            get { return (UInt32)(*(Int32*)((IntPtr)_mt + 4)); }
            set { *(Int32*)((IntPtr)_mt + 4) = (Int32)value; }
        }

        public unsafe MeshHeader Header
        {
            get
            {
                // A null header pointer yields null rather than a wrapper. A null header is also
                // how GetAllTiles recognizes an empty slot.
                dtMeshHeader* ptr = *(dtMeshHeader**)((IntPtr)_mt + 8);
                return ptr == null ? null : new MeshHeader(ptr, false);
            }
            // Only the pointer is copied. A header made with the owning constructor still frees
            // its block on Dispose, so it must outlive the tile's use of it.
            set { *(dtMeshHeader**)((IntPtr)_mt + 8) = value.GetPointer(); }
        }

        /// <summary>
        /// Pointer fields from 16 to 72 are 8 bytes apart, matching 64-bit pointers. Their
        /// accessors move raw pointers and copy no array contents.
        /// </summary>
        public unsafe dtPoly* Polys
        {
            get { return *(dtPoly**)((IntPtr)_mt + 16); }
            set { *(dtPoly**)((IntPtr)_mt + 16) = value; }
        }

        public unsafe Single* Verts
        {
            get { return *(Single**)((IntPtr)_mt + 24); }
            set { *(Single**)((IntPtr)_mt + 24) = value; }
        }

        public unsafe dtLink* Links
        {
            get { return *(dtLink**)((IntPtr)_mt + 32); }
            set { *(dtLink**)((IntPtr)_mt + 32) = value; }
        }

        public unsafe dtPolyDetail* DetailMeshes
        {
            get { return *(dtPolyDetail**)((IntPtr)_mt + 40); }
            set { *(dtPolyDetail**)((IntPtr)_mt + 40) = value; }
        }

        public unsafe Single* DetailVerts
        {
            get { return *(Single**)((IntPtr)_mt + 48); }
            set { *(Single**)((IntPtr)_mt + 48) = value; }
        }

        public unsafe Byte* DetailTris
        {
            get { return *(Byte**)((IntPtr)_mt + 56); }
            set { *(Byte**)((IntPtr)_mt + 56) = value; }
        }

        public unsafe dtBVNode* BVTree
        {
            get { return *(dtBVNode**)((IntPtr)_mt + 64); }
            set { *(dtBVNode**)((IntPtr)_mt + 64) = value; }
        }

        public unsafe dtOffMeshConnection* OffMeshCons
        {
            get { return *(dtOffMeshConnection**)((IntPtr)_mt + 72); }
            set { *(dtOffMeshConnection**)((IntPtr)_mt + 72) = value; }
        }

        public unsafe NavMeshData Data
        {
            // The getter marks the returned NavMeshData with OwnsData false, so the managed side
            // does not claim the tile's buffer.
            get { NavMeshData data = new NavMeshData(*(Byte**)((IntPtr)_mt + 80), *(Int32*)((IntPtr)_mt + 88)); data.OwnsData = false; return data; }
            // Hands the bytes to the tile. Flag bit 1 at offset 92 is set and the NavMeshData
            // gives up ownership, so the bytes must not be released from the managed side.
            set { *(Byte**)((IntPtr)_mt + 80) = value.NavData; *(Int32*)((IntPtr)_mt + 88) = value.NavDataSize; *(Int32*)((IntPtr)_mt + 92) |= (Int32)TileFlags.DT_TILE_FREE_DATA; value.OwnsData = false; }
        }

        public unsafe TileFlags Flags
        {
            get { return (TileFlags)(*(Int32*)((IntPtr)_mt + 92)); }
            // Setting replaces the whole flag word, including the free-data bit that the Data
            // setter adds.
            set { *(Int32*)((IntPtr)_mt + 92) = (Int32)value; }
        }

        public unsafe MeshTile Next
        {
            get
            {
                dtMeshTile* ptr = *(dtMeshTile**)((IntPtr)_mt + 96);
                // Each call builds a new non-owning wrapper, and a null next pointer returns null,
                // so a chain can be walked until it ends in null.
                return ptr != null ? new MeshTile(ptr, false) : null;
            }
            // Null clears the link. Otherwise the other wrapper's pointer is stored, and that
            // wrapper keeps whatever ownership it had.
            set { *(dtMeshTile**)((IntPtr)_mt + 96) = value != null ? value._mt : null; }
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
