/*
 * Holds the global layout settings of a Detour mesh, namely its origin, tile size and its tile and
 * polygon limits, in a native dtNavMeshParams block. NavMesh.Init passes this block by pointer and
 * leaves ownership with this wrapper. The properties use fixed offsets: origin at 0 to 11, tile
 * width and height at 12 and 16, and maximum tiles and polygons at 20 and 24.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Lorreria.Tools.Math;

namespace Lorreria.RecastManaged.Detour
{
    public class NavMeshParams : IDisposable
    {
        private unsafe dtNavMeshParams* _nmp;
        private bool _destructWithMe;
        private bool _disposed;

        public unsafe NavMeshParams(dtNavMeshParams* nmp, [MarshalAs(UnmanagedType.U1)] bool destructWithMe)
        {
            _nmp = nmp;
            _destructWithMe = destructWithMe;
            _disposed = false;
        }

        /// <summary>
        /// With destructWithMe false, Dispose leaves the allocated block in place.
        /// </summary>
        public unsafe NavMeshParams([MarshalAs(UnmanagedType.U1)] bool destructWithMe)
        {
            _nmp = (dtNavMeshParams*)NativeMethods.Allocate((uint)sizeof(dtNavMeshParams));
            _destructWithMe = destructWithMe;
            _disposed = false;
        }

        /// <summary>
        /// Makes the same allocation but owns it, so Dispose frees it.
        /// </summary>
        public unsafe NavMeshParams()
        {
            _nmp = (dtNavMeshParams*)NativeMethods.Allocate((uint)sizeof(dtNavMeshParams));
            _destructWithMe = true;
            _disposed = false;
        }

        private unsafe void ReleaseNative()
        {
            if (!_disposed && _destructWithMe)
            {
                NativeMethods.Free(_nmp);
                _nmp = null;
                _disposed = true;
            }
        }

        public unsafe dtNavMeshParams* GetPointer()
        {
            return _nmp;
        }

        public unsafe Int32 MaxTiles
        {
            get { return *(Int32*)((IntPtr)_nmp + 20); }
            set { *(Int32*)((IntPtr)_nmp + 20) = value; }
        }

        public unsafe Int32 MaxPolys
        {
            get { return *(Int32*)((IntPtr)_nmp + 24); }
            set { *(Int32*)((IntPtr)_nmp + 24) = value; }
        }

        public unsafe Single TileWidth
        {
            get { return *(Single*)((IntPtr)_nmp + 12); }
            set { *(Single*)((IntPtr)_nmp + 12) = value; }
        }

        public unsafe Single TileHeight
        {
            get { return *(Single*)((IntPtr)_nmp + 16); }
            set { *(Single*)((IntPtr)_nmp + 16) = value; }
        }

        public unsafe Vector3 Origin
        {
            // Reads the first twelve bytes as a Vector3, which assumes three consecutive Singles.
            // The setter writes each component separately.
            get { return *(Vector3*)_nmp; }
            set { *(Single*)_nmp = value.X; *(Single*)((IntPtr)_nmp + 4) = value.Y; *(Single*)((IntPtr)_nmp + 8) = value.Z; }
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
