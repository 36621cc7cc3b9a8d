/*
 * Holds a native memory block of navigation mesh data together with its byte length. The block is
 * either allocated and filled from a managed array, or an existing pointer is adopted. Both
 * constructors mark the block as owned. An owned block is released through FreeNative, either by
 * Dispose or by the finalizer. The GetNavData overloads copy the bytes back into managed arrays.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Lorreria.RecastManaged.Detour
{
    public unsafe class NavMeshData : IDisposable
    {
        private bool _disposed;
        /// <summary>
        /// When false, Dispose leaves the memory alone.
        /// </summary>
        internal bool OwnsData;

        public byte* NavData;
        public int NavDataSize;

        public NavMeshData(byte[] navData, int startIndex, int length)
        {
            NavDataSize = length;
            NavData = (byte*)NativeMethods.MallocNative((uint)length);
            // For example, startIndex 10 and length 20 copy array bytes 10 through 29.
            Marshal.Copy(navData, startIndex, (IntPtr)NavData, length);
            _disposed = false;
            OwnsData = true;
        }

        /// <summary>
        /// Takes ownership, so the pointer must be one that FreeNative can release.
        /// </summary>
        public NavMeshData(byte* navData, int navDataSize)
        {
            NavData = navData;
            NavDataSize = navDataSize;
            _disposed = false;
            OwnsData = true;
        }

        ~NavMeshData()
        {
            Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing) {
                if (!_disposed) {
                    if (NavData != null && OwnsData) {
                        NativeMethods.FreeNative(NavData);
                        // Setting the pointer to null guards against a second free.
                        NavData = null;
                        _disposed = true;
                    }
                }
            } else {
                if (!_disposed) {
                    if (NavData != null && OwnsData) {
                        NativeMethods.FreeNative(NavData);
                        NavData = null;
                        _disposed = true;
                    }
                }
            }
        }

        /// <summary>
        /// The buffer needs NavDataSize bytes of room from start.
        /// </summary>
        public void GetNavData(byte[] buffer, int start)
        {
            Marshal.Copy((IntPtr)NavData, buffer, start, NavDataSize);
        }

        public byte[] GetNavData()
        {
            var ms = new byte[NavDataSize];
            Marshal.Copy((IntPtr)NavData, ms, 0, NavDataSize);
            return ms;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
