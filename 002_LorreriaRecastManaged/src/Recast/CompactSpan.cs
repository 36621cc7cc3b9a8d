/*
 * Gives managed access to a native compact span through a pointer, touching its fields by fixed
 * offsets: a 16-bit Y at 0, a 16-bit Reg at 2, 24-bit Connections in the low bits of the word at
 * 4, and an 8-bit Height in the byte at 7. Ownership follows the destructWithMe flag: only an
 * owning wrapper frees the span with RecastHelper.operator_Delete.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged.Recast {
    public class CompactSpan : IDisposable {
        private unsafe Recast.rcCompactSpan* _span;
        private bool _destructWithMe;
        private bool _disposed;
        public unsafe CompactSpan(Recast.rcCompactSpan* span, [MarshalAs(UnmanagedType.U1)] bool destructWithMe) {
            this._span = span;
            this._destructWithMe = destructWithMe;
            this._disposed = false;
        }
        private void Destroy() {
            this.ReleaseNative();
        }
        private unsafe void ReleaseNative() {
            // A non-owning wrapper never sets _disposed, so Dispose leaves its pointer in place;
            // an owning one frees once, nulls the pointer, and turns later calls into no-ops.
            if (!this._disposed) {
                if (this._destructWithMe) {
                    RecastHelper.operator_Delete(this._span);
                    this._span = null;
                    this._disposed = true;
                }
            }
        }
        public unsafe Recast.rcCompactSpan* GetPointer() {
            return this._span;
        }
        public unsafe ushort Y {
            get {
                return *(ushort*)this._span;
            }
            set {
                *(short*)this._span = unchecked((short)value);
            }
        }
        public unsafe ushort Reg {
            get {
                return *(ushort*)((byte*)this._span + 2);
            }
            set {
                *(short*)((byte*)this._span + 2) = unchecked((short)value);
            }
        }
        public unsafe uint Connections {
            get {
                return (uint)(*(int*)((byte*)this._span + 4) & 16777215);
            }
            set {
                // The xor merge writes only the low 24 bits of the word at offset 4 and keeps its
                // upper 8 bits; value bits above 24 are lost.
                int* word = (int*)((byte*)this._span + 4);
                *word = *word ^ (*word ^ unchecked((int)value)) & 16777215;
            }
        }
        public unsafe uint Height {
            get {
                // Only one byte is stored, so the setter wraps larger values: 300 reads back as
                // 44.
                return *((byte*)this._span + 7);
            }
            set {
                *(sbyte*)((byte*)this._span + 7) = unchecked((sbyte)value);
            }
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
