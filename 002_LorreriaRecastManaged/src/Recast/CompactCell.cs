/*
 * Wraps a pointer to a native compact cell and reads or writes its fields straight in memory: a
 * 24-bit index in the low bits of the first 32-bit word and an 8-bit count in the byte at offset
 * 3. The native block is freed with RecastHelper.operator_Delete only when the wrapper was built
 * with destructWithMe set; otherwise the wrapper only borrows the pointer. Both Dispose paths end
 * in ReleaseNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged.Recast {
    public class CompactCell : IDisposable {
        private unsafe Recast.rcCompactCell* _cell;
        private bool _destructWithMe;
        private bool _disposed;
        public unsafe CompactCell(Recast.rcCompactCell* cell, [MarshalAs(UnmanagedType.U1)] bool destructWithMe) {
            this._cell = cell;
            this._destructWithMe = destructWithMe;
            this._disposed = false;
        }
        private void Destroy() {
            this.ReleaseNative();
        }
        private unsafe void ReleaseNative() {
            if (!this._disposed) {
                if (this._destructWithMe) {
                    RecastHelper.operator_Delete(this._cell);
                    this._cell = null;
                    this._disposed = true;
                }
            }
        }
        public unsafe Recast.rcCompactCell* GetPointer() {
            return this._cell;
        }
        public unsafe uint Index {
            get {
                // Masking with 16777215 (0xFFFFFF) keeps the low 24 bits, so a word of 0x05000010
                // yields 16.
                return (uint)(*(int*)this._cell & 16777215);
            }
            set {
                // The xor merge replaces only the low 24 bits and leaves the upper 8 bits of the
                // word intact; value bits above 24 are dropped, so 0x01000001 stores 1.
                int* word = (int*)this._cell;
                *word = *word ^ (*word ^ unchecked((int)value)) & 16777215;
            }
        }
        public unsafe uint Count {
            get {
                return *((byte*)this._cell + 3);
            }
            set {
                *(sbyte*)((byte*)this._cell + 3) = unchecked((sbyte)value);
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
