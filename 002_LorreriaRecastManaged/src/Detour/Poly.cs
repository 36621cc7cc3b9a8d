/*
 * Views a native Detour polygon record through fixed offsets: six vertex indices at 4, six
 * neighbor entries at 16, flags at 28, the vertex count at 30, and a packed area and type byte at
 * 31. The array properties copy into and out of new managed arrays rather than exposing the native
 * memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Lorreria.RecastManaged.Detour
{
    public class Poly : IDisposable
    {
        private unsafe dtPoly* _p;
        private bool _destructWithMe;
        private bool _disposed;

        public unsafe Poly(dtPoly* p, [MarshalAs(UnmanagedType.U1)] bool destructWithMe)
        {
            _p = p;
            _destructWithMe = destructWithMe;
            _disposed = false;
        }

        public unsafe Poly()
        {
            _p = (dtPoly*)NativeMethods.Allocate((uint)sizeof(dtPoly));
            _destructWithMe = true;
            _disposed = false;
        }

        private unsafe void ReleaseNative()
        {
            if (!_disposed && _destructWithMe)
            {
                NativeMethods.Free(_p);
                _p = null;
                _disposed = true;
            }
        }

        public unsafe dtPoly* GetPointer()
        {
            return _p;
        }

        public unsafe UInt16 Flags
        {
            get {
                return *(UInt16*)((IntPtr)_p + 28); }
            set {
                *(UInt16*)((IntPtr)_p + 28) = value; }
        }

        public unsafe Byte VertCount
        {
            get {
                return *(Byte*)((IntPtr)_p + 30); }
            set {
                *(Byte*)((IntPtr)_p + 30) = value; }
        }

        public unsafe UInt16[] Verts
        {
            get {
                // The six slots are fixed here and do not read Detour.MaxVertsPerPolygon.
                UInt16[] verts = new UInt16[6];
                for (Int32 i = 0; i < 6; i++)
                {
                    verts[i] = *(UInt16*)((IntPtr)_p + 4 + i * 2);
                }
                return verts;
                }
            set {
                // A shorter array fills the remaining slots with 0, and entries past index 5 are
                // ignored.
                for (Int32 i = 0; i < 6; i++)
                {
                    if (value.Length > i)
                    {
                        *(UInt16*)((IntPtr)_p + 4 + i * 2) = value[i];
                    }
                    else
                    {
                        *(UInt16*)((IntPtr)_p + 4 + i * 2) = 0;
                    }
                }
            }
        }

        public unsafe Int16[] Neis
        {
            get {
                Int16[] neis = new Int16[6];
                for (Int32 i = 0; i < 6; i++)
                {
                    neis[i] = *(Int16*)((IntPtr)_p + 16 + i * 2);
                }
                return neis;
                }
            set {
                // Uses the same filling rule as Verts: missing entries become 0.
                for (Int32 i = 0; i < 6; i++)
                {
                    if (value.Length > i)
                    {
                        *(Int16*)((IntPtr)_p + 16 + i * 2) = value[i];
                    }
                    else
                    {
                        *(Int16*)((IntPtr)_p + 16 + i * 2) = 0;
                    }
                }
            }
        }

        public unsafe Byte Area
        {
            // The low six bits of byte 31 are the area, and the top two bits are the type.
            get { return (Byte)(*(Byte*)((IntPtr)_p + 31) & 63); }
            // ((old ^ value) & 63) ^ old keeps the old top two bits and takes the low six bits
            // from value. With old 197 (type 3, area 5) and value 10: 197 ^ 10 = 207, & 63 = 15,
            // and ^ 197 = 202, which is type 3, area 10. Bits of value above 63 are dropped.
            set { *(SByte*)((IntPtr)_p + 31) = (SByte)((*(Byte*)((IntPtr)_p + 31) ^ value) & 63 ^ *(Byte*)((IntPtr)_p + 31)); }
        }

        public unsafe Byte Type
        {
            get { return (Byte)((UInt32)(*(Byte*)((IntPtr)_p + 31)) >> 6); }
            // Keeps the area bits and ORs in value shifted left by 6. The SByte cast keeps the low
            // 8 bits, so only value's two lowest bits survive. Area 10 with type 2 gives 10 | 128
            // = 138.
            set { *(SByte*)((IntPtr)_p + 31) = (SByte)(*(Byte*)((IntPtr)_p + 31) & 63 | value << 6); }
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
