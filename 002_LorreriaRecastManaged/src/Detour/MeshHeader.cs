/*
 * Gives managed code typed read and write access to a native Detour mesh header through fixed byte
 * offsets from one pointer. A wrapper either borrows a header that native memory owns, as
 * MeshTile.Header returns it, or allocates its own block. Only the owning kind frees memory, once,
 * and only when Dispose runs, because no finalizer is declared here.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Lorreria.RecastManaged.Detour
{
    /// <summary>
    /// Wraps a 100-byte native dtMeshHeader. The offsets must match the native layout exactly, or a
    /// property reads or writes a different field.
    /// </summary>
    public class MeshHeader : IDisposable
    {
        private unsafe dtMeshHeader* _mh;
        /// <summary>
        /// False for borrowed pointers, so Dispose never frees memory that the native mesh still
        /// uses.
        /// </summary>
        private bool _destructWithMe;
        /// <summary>
        /// Guards ReleaseNative so that a second Dispose does not free the same block again.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// With destructWithMe false the wrapper is only a typed view, and the pointer must stay
        /// valid for as long as the wrapper is used.
        /// </summary>
        public unsafe MeshHeader(dtMeshHeader* mh, [MarshalAs(UnmanagedType.U1)] bool destructWithMe)
        {
            _mh = mh;
            _destructWithMe = destructWithMe;
            _disposed = false;
        }
        /// <summary>
        /// Owned 100-byte allocation, which Dispose frees.
        /// </summary>
        public unsafe MeshHeader()
        {
            _mh = (dtMeshHeader*)NativeMethods.Allocate(100);
            _destructWithMe = true;
            _disposed = false;
        }

        /// <summary>
        /// Frees only an owned block that is not yet freed, then nulls the pointer. For a borrowed
        /// header it does nothing and the pointer stays set.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (!_disposed && _destructWithMe)
            {
                NativeMethods.Free(_mh);
                _mh = null;
                _disposed = true;
            }
        }

        /// <summary>
        /// Returns the raw pointer, which MeshTile.Header's setter stores into a tile. Ownership
        /// does not move with it.
        /// </summary>
        public unsafe dtMeshHeader* GetPointer()
        {
            return _mh;
        }

        public unsafe Int32 Magic
        {
            get { return *(Int32*)_mh; }
            set { *(Int32*)_mh = value; }
        }

        public unsafe Int32 Version
        {
            get { return *(Int32*)((IntPtr)_mh + 4); }
            set { *(Int32*)((IntPtr)_mh + 4) = value; }
        }

        /// <summary>
        /// Bytes 8 to 23 have no property here, so PolyCount starts at 24. Each count below is a
        /// 4-byte Int32 at the next offset.
        /// </summary>
        public unsafe Int32 PolyCount
        {
            get { return *(Int32*)((IntPtr)_mh + 24); }
            set { *(Int32*)((IntPtr)_mh + 24) = value; }
        }

        public unsafe Int32 VertCount
        {
            get { return *(Int32*)((IntPtr)_mh + 28); }
            set { *(Int32*)((IntPtr)_mh + 28) = value; }
        }

        public unsafe Int32 MaxLinkCount
        {
            get { return *(Int32*)((IntPtr)_mh + 32); }
            set { *(Int32*)((IntPtr)_mh + 32) = value; }
        }

        public unsafe Int32 DetailMeshCount
        {
            get { return *(Int32*)((IntPtr)_mh + 36); }
            set { *(Int32*)((IntPtr)_mh + 36) = value; }
        }

        public unsafe Int32 DetailVertCount
        {
            get { return *(Int32*)((IntPtr)_mh + 40); }
            set { *(Int32*)((IntPtr)_mh + 40) = value; }
        }

        public unsafe Int32 DetailTriCount
        {
            get { return *(Int32*)((IntPtr)_mh + 44); }
            set { *(Int32*)((IntPtr)_mh + 44) = value; }
        }

        public unsafe Int32 BVNodeCount
        {
            get { return *(Int32*)((IntPtr)_mh + 48); }
            set { *(Int32*)((IntPtr)_mh + 48) = value; }
        }

        public unsafe Int32 OffMeshConCount
        {
            get { return *(Int32*)((IntPtr)_mh + 52); }
            set { *(Int32*)((IntPtr)_mh + 52) = value; }
        }

        public unsafe Int32 OffMeshBase
        {
            get { return *(Int32*)((IntPtr)_mh + 56); }
            set { *(Int32*)((IntPtr)_mh + 56) = value; }
        }

        /// <summary>
        /// The three walkable values are 4-byte Singles at 60, 64 and 68. Bytes 72 to 95 are not
        /// exposed.
        /// </summary>
        public unsafe Single WalkableHeight
        {
            get { return *(Single*)((IntPtr)_mh + 60); }
            set { *(Single*)((IntPtr)_mh + 60) = value; }
        }

        public unsafe Single WalkableRadius
        {
            get { return *(Single*)((IntPtr)_mh + 64); }
            set { *(Single*)((IntPtr)_mh + 64) = value; }
        }

        public unsafe Single WalkableClimb
        {
            get { return *(Single*)((IntPtr)_mh + 68); }
            set { *(Single*)((IntPtr)_mh + 68) = value; }
        }

        /// <summary>
        /// The last four bytes of the 100-byte block.
        /// </summary>
        public unsafe Single BVQuantFactor
        {
            get { return *(Single*)((IntPtr)_mh + 96); }
            set { *(Single*)((IntPtr)_mh + 96) = value; }
        }

        /// <summary>
        /// disposing is ignored, and both paths just call ReleaseNative.
        /// </summary>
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
