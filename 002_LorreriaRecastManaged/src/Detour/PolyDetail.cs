/*
 * Views a native Detour detail-mesh record: two UInt32 base indices at offsets 0 and 4, and two
 * one-byte counts at 8 and 9. Like the other wrappers, it frees its block on Dispose only when it
 * allocated the block itself or was told to own it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Lorreria.RecastManaged.Detour
{
    public class PolyDetail : IDisposable
    {
        private unsafe dtPolyDetail* _pd;
        private bool _destructWithMe;
        private bool _disposed;

        public unsafe PolyDetail(dtPolyDetail* pd, [MarshalAs(UnmanagedType.U1)] bool destructWithMe)
        {
            _pd = pd;
            _destructWithMe = destructWithMe;
            _disposed = false;
        }

        public unsafe PolyDetail()
        {
            _pd = (dtPolyDetail*)NativeMethods.Allocate((uint)sizeof(dtPolyDetail));
            _destructWithMe = true;
            _disposed = false;
        }

        private unsafe void ReleaseNative()
        {
            if (!_disposed && _destructWithMe)
            {
                NativeMethods.Free(_pd);
                _pd = null;
                _disposed = true;
            }
        }

        public unsafe dtPolyDetail* GetPointer()
        {
            return _pd;
        }

        public unsafe UInt32 VertBase
        {
            get { return *(UInt32*)_pd; }
            set { *(UInt32*)_pd = value; }
        }

        /// <summary>
        /// Exposed as UInt16 but stored in one byte. The getter gives 0 to 255 and the setter keeps
        /// only the low 8 bits, so 300 (0x12C) reads back as 44.
        /// </summary>
        public unsafe UInt16 VertCount
        {
            get { return *(Byte*)((IntPtr)_pd + 8); }
            set { *(SByte*)((IntPtr)_pd + 8) = (SByte)value; }
        }

        public unsafe UInt32 TriBase
        {
            get { return *(UInt32*)((IntPtr)_pd + 4); }
            set { *(UInt32*)((IntPtr)_pd + 4) = value; }
        }

        /// <summary>
        /// TriCount follows the same one-byte rule at offset 9.
        /// </summary>
        public unsafe UInt16 TriCount
        {
            get { return *(Byte*)((IntPtr)_pd + 9); }
            set { *(SByte*)((IntPtr)_pd + 9) = (SByte)value; }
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
