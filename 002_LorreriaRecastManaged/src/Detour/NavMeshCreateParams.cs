/*
 * Exposes the fields of a native Detour tile-build parameter block as typed properties over one
 * pointer, so managed code can fill in the arrays, counts, bounds and agent sizes before a tile is
 * built. Array fields hold raw pointers only. The wrapper copies no data, so the arrays must stay
 * valid for as long as the native side reads them. Counts are stored apart from their pointers and
 * are not checked against them.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Lorreria.Tools.Math;

namespace Lorreria.RecastManaged.Detour
{
    /// <summary>
    /// Wraps a native dtNavMeshCreateParams, and no constructor here allocates one. The offsets are
    /// those of the served library's struct in a 64-bit process, where pointer fields take 8 bytes.
    /// </summary>
    public class NavMeshCreateParams : IDisposable
    {
        private unsafe dtNavMeshCreateParams* _params;
        /// <summary>
        /// Set by the caller at construction. Only when it is true does Dispose free the block.
        /// </summary>
        private bool _destructWithMe;
        private bool _disposed;

        public unsafe NavMeshCreateParams(dtNavMeshCreateParams* @params, [MarshalAs(UnmanagedType.U1)] bool destructWithMe)
        {
            _params = @params;
            _destructWithMe = destructWithMe;
            _disposed = false;
        }

        /// <summary>
        /// Frees once and only if owned, and leaves a borrowed pointer untouched.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (!_disposed && _destructWithMe)
            {
                NativeMethods.Free(_params);
                _params = null;
                _disposed = true;
            }
        }

        public unsafe dtNavMeshCreateParams* GetPointer()
        {
            return _params;
        }

        public unsafe UInt16* Verts
        {
            get { return *(UInt16**)_params; }
            set { *(UInt16**)_params = value; }
        }

        /// <summary>
        /// A 4-byte count at 8. Bytes 12 to 15 stay unused so that the Polys pointer at 16 starts
        /// on an 8-byte boundary.
        /// </summary>
        public unsafe Int32 VertCount
        {
            get { return *(Int32*)((IntPtr)_params + 8); }
            set { *(Int32*)((IntPtr)_params + 8) = value; }
        }

        public unsafe UInt16* Polys
        {
            get { return *(UInt16**)((IntPtr)_params + 16); }
            set { *(UInt16**)((IntPtr)_params + 16) = value; }
        }

        public unsafe UInt16* PolyFlags
        {
            get { return *(UInt16**)((IntPtr)_params + 24); }
            set { *(UInt16**)((IntPtr)_params + 24) = value; }
        }

        public unsafe Byte* PolyAreas
        {
            get { return *(Byte**)((IntPtr)_params + 32); }
            set { *(Byte**)((IntPtr)_params + 32) = value; }
        }

        public unsafe Int32 PolyCount
        {
            get { return *(Int32*)((IntPtr)_params + 40); }
            set { *(Int32*)((IntPtr)_params + 40) = value; }
        }

        /// <summary>
        /// PolyCount and NVP share the 8-byte slot from 40 to 47, so no gap is needed before
        /// DetailMeshes at 48.
        /// </summary>
        public unsafe Int32 NVP
        {
            get { return *(Int32*)((IntPtr)_params + 44); }
            set { *(Int32*)((IntPtr)_params + 44) = value; }
        }

        public unsafe UInt32* DetailMeshes
        {
            get { return *(UInt32**)((IntPtr)_params + 48); }
            set { *(UInt32**)((IntPtr)_params + 48) = value; }
        }

        public unsafe Single* DetailVerts
        {
            get { return *(Single**)((IntPtr)_params + 56); }
            set { *(Single**)((IntPtr)_params + 56) = value; }
        }

        /// <summary>
        /// As with VertCount, the Int32 counts at 64 and 80 are each followed by four unused bytes
        /// before the next pointer.
        /// </summary>
        public unsafe Int32 DetailVertsCount
        {
            get { return *(Int32*)((IntPtr)_params + 64); }
            set { *(Int32*)((IntPtr)_params + 64) = value; }
        }

        public unsafe Byte* DetailTris
        {
            get { return *(Byte**)((IntPtr)_params + 72); }
            set { *(Byte**)((IntPtr)_params + 72) = value; }
        }

        public unsafe Int32 DetailTriCount
        {
            get { return *(Int32*)((IntPtr)_params + 80); }
            set { *(Int32*)((IntPtr)_params + 80) = value; }
        }

        public unsafe Single* OffMeshConVerts
        {
            get { return *(Single**)((IntPtr)_params + 88); }
            set { *(Single**)((IntPtr)_params + 88) = value; }
        }

        public unsafe Single* OffMeshConRad
        {
            get { return *(Single**)((IntPtr)_params + 96); }
            set { *(Single**)((IntPtr)_params + 96) = value; }
        }

        public unsafe UInt16* OffMeshConFlags
        {
            get { return *(UInt16**)((IntPtr)_params + 104); }
            set { *(UInt16**)((IntPtr)_params + 104) = value; }
        }

        public unsafe Byte* OffMeshConAreas
        {
            get { return *(Byte**)((IntPtr)_params + 112); }
            set { *(Byte**)((IntPtr)_params + 112) = value; }
        }

        public unsafe Byte* OffMeshConDir
        {
            get { return *(Byte**)((IntPtr)_params + 120); }
            set { *(Byte**)((IntPtr)_params + 120) = value; }
        }

        /// <summary>
        /// Bytes 128 to 135 have no property, so the count lies at 136 rather than straight after
        /// OffMeshConDir.
        /// </summary>
        public unsafe Int32 OffMeshConCount
        {
            get { return *(Int32*)((IntPtr)_params + 136); }
            set { *(Int32*)((IntPtr)_params + 136) = value; }
        }

        /// <summary>
        /// Stored as an Int32, and the casts keep the bit pattern.
        /// </summary>
        public unsafe UInt32 UserID
        {
            get { return (UInt32)(*(Int32*)((IntPtr)_params + 140)); }
            set { *(Int32*)((IntPtr)_params + 140) = (Int32)value; }
        }

        public unsafe Int32 TileX
        {
            get { return *(Int32*)((IntPtr)_params + 144); }
            set { *(Int32*)((IntPtr)_params + 144) = value; }
        }

        /// <summary>
        /// Bytes 152 to 155 after TileY are not exposed, and BMin begins at 156.
        /// </summary>
        public unsafe Int32 TileY
        {
            get { return *(Int32*)((IntPtr)_params + 148); }
            set { *(Int32*)((IntPtr)_params + 148) = value; }
        }

        public unsafe Vector3 BMin
        {
            // The getter reads three consecutive Singles as one Vector3, so it relies on Vector3
            // being laid out as X, Y and Z floats. The setter writes the three components one by
            // one.
            get { return *(Vector3*)((IntPtr)_params + 156); }
            set { *(Single*)((IntPtr)_params + 156) = value.X; *(Single*)((IntPtr)_params + 160) = value.Y; *(Single*)((IntPtr)_params + 164) = value.Z; }
        }

        public unsafe Vector3 BMax
        {
            get { return *(Vector3*)((IntPtr)_params + 168); }
            set { *(Single*)((IntPtr)_params + 168) = value.X; *(Single*)((IntPtr)_params + 172) = value.Y; *(Single*)((IntPtr)_params + 176) = value.Z; }
        }

        /// <summary>
        /// Agent and cell sizes are five Singles from 180 to 196, and bytes 200 to 203 are not
        /// exposed.
        /// </summary>
        public unsafe Single WalkableHeight
        {
            get { return *(Single*)((IntPtr)_params + 180); }
            set { *(Single*)((IntPtr)_params + 180) = value; }
        }

        public unsafe Single WalkableRadius
        {
            get { return *(Single*)((IntPtr)_params + 184); }
            set { *(Single*)((IntPtr)_params + 184) = value; }
        }

        public unsafe Single WalkableClimb
        {
            get { return *(Single*)((IntPtr)_params + 188); }
            set { *(Single*)((IntPtr)_params + 188) = value; }
        }

        public unsafe Single CellSize
        {
            get { return *(Single*)((IntPtr)_params + 192); }
            set { *(Single*)((IntPtr)_params + 192) = value; }
        }

        public unsafe Single CellHeight
        {
            get { return *(Single*)((IntPtr)_params + 196); }
            set { *(Single*)((IntPtr)_params + 196) = value; }
        }

        /// <summary>
        /// The served struct has no tile size field: this one sits in its trailing padding (204),
        /// where it disturbs no field.
        /// </summary>
        public unsafe Int32 TileSize
        {
            get { return *(Int32*)((IntPtr)_params + 204); }
            set { *(Int32*)((IntPtr)_params + 204) = value; }
        }

        /// <summary>
        /// disposing is ignored, and both paths call ReleaseNative.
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
