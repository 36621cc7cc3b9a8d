/*
 * Wraps a pointer to a native span whose first 32-bit word packs two 13-bit heights, minimum in
 * bits 0 to 12 and maximum in bits 13 to 25, followed by a pointer at offset 8 that links to the
 * next span. Reading Next yields a borrowing wrapper, so walking a chain never frees nodes; only a
 * wrapper built with destructWithMe set frees its own span with RecastHelper.operator_Delete.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged.Recast {
    public class Span : IDisposable {
        private unsafe Recast.rcSpan* _s;
        private bool _destructWithMe;
        private bool _disposed;
        public unsafe Span(Recast.rcSpan* s, [MarshalAs(UnmanagedType.U1)] bool destructWithMe) {
            this._s = s;
            this._destructWithMe = destructWithMe;
            this._disposed = false;
        }
        private void Destroy() {
            this.ReleaseNative();
        }
        private unsafe void ReleaseNative() {
            if (!this._disposed) {
                if (this._destructWithMe) {
                    RecastHelper.operator_Delete(this._s);
                    this._s = null;
                    this._disposed = true;
                }
            }
        }
        public unsafe uint HeightMin {
            get {
                // 8191 is thirteen one-bits, so stored heights range from 0 to 8191 and the setter
                // drops any higher value bits.
                return (uint)(*(int*)this._s & 8191);
            }
            set {
                int* word = (int*)this._s;
                *word = *word ^ (*word ^ unchecked((int)value)) & 8191;
            }
        }
        public unsafe uint HeightMax {
            get {
                return (uint)((*(int*)this._s >> 13) & 8191);
            }
            // The mask 67100672 is 8191 shifted left 13; a value of 10 becomes 81920 in those bits
            // and reads back as 10, while 8192 stores 0. Bits outside 13 to 25 are kept.
            set {
                int* word = (int*)this._s;
                *word = *word ^ (unchecked((int)value) << 13 ^ *word) & 67100672;
            }
        }
        public unsafe Span Next {
            get {
                // The link is read as a pointer at offset 8. The returned wrapper never owns it,
                // and it is non-null even when the link is null.
                return new Span(*(Recast.rcSpan**)((byte*)this._s + 8), false);
            }
            // Only the address is copied; the assigned wrapper keeps its own ownership flag, and
            // assigning null writes a zero link.
            set {
                *(IntPtr*)((byte*)this._s + 8) = value != null ? (IntPtr)value._s : IntPtr.Zero;
            }
        }
        public unsafe Recast.rcSpan* GetPointer() {
            return this._s;
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                this.ReleaseNative();
            } else {
                this.ReleaseNative();
            }
        }
        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
