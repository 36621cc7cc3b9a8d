/*
 * Wraps a pointer to a native heightfield header and exposes its leading fields at fixed byte
 * offsets: integer Width and Height, two three-float bound corners, then cell size and cell height
 * as floats. Unlike the span and cell wrappers, an owning Heightfield releases its memory through
 * RecastHelper.rcFreeHeightField. The wrapper performs no checks, so any value written, including
 * negative sizes or zero cell dimensions, goes straight into native memory.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged.Recast {
    public class Heightfield : IDisposable {
        private unsafe Recast.rcHeightfield* _hf;
        private bool _destructWithMe;
        private bool _disposed;
        public unsafe Heightfield(Recast.rcHeightfield* hf, [MarshalAs(UnmanagedType.U1)] bool destructWithMe) {
            this._hf = hf;
            this._destructWithMe = destructWithMe;
            this._disposed = false;
        }
        private void Destroy() {
            this.ReleaseNative();
        }
        private unsafe void ReleaseNative() {
            if (!this._disposed) {
                // Freeing happens at most once and only for owning wrappers; after it, _hf is null
                // and GetPointer returns null.
                if (this._destructWithMe) {
                    RecastHelper.rcFreeHeightField(this._hf);
                    this._hf = null;
                    this._disposed = true;
                }
            }
        }
        public unsafe Recast.rcHeightfield* GetPointer() {
            return this._hf;
        }
        public unsafe int Width {
            get {
                return *(int*)this._hf;
            }
            set {
                *(int*)this._hf = value;
            }
        }
        public unsafe int Height {
            get {
                return *(int*)((byte*)this._hf + 4);
            }
            set {
                *(int*)((byte*)this._hf + 4) = value;
            }
        }
        public unsafe float[] BoundsMin {
            get {
                // The getter copies the three floats into a new array on every call, so editing
                // the returned array changes nothing natively; assign a whole array to write back.
                float[] array = new float[3];
                array[0] = *(float*)((byte*)this._hf + 8);
                array[1] = *(float*)((byte*)this._hf + 12);
                array[2] = *(float*)((byte*)this._hf + 16);
                return array;
            }
            // The setter reads exactly value[0] to value[2]: extra elements are ignored, a shorter
            // array throws IndexOutOfRangeException and null throws NullReferenceException.
            set {
                *(float*)((byte*)this._hf + 8) = value[0];
                *(float*)((byte*)this._hf + 12) = value[1];
                *(float*)((byte*)this._hf + 16) = value[2];
            }
        }
        public unsafe float[] BoundsMax {
            get {
                float[] array = new float[3];
                array[0] = *(float*)((byte*)this._hf + 20);
                array[1] = *(float*)((byte*)this._hf + 24);
                array[2] = *(float*)((byte*)this._hf + 28);
                return array;
            }
            set {
                *(float*)((byte*)this._hf + 20) = value[0];
                *(float*)((byte*)this._hf + 24) = value[1];
                *(float*)((byte*)this._hf + 28) = value[2];
            }
        }
        public unsafe float CellSize {
            get {
                return *(float*)((byte*)this._hf + 32);
            }
            set {
                *(float*)((byte*)this._hf + 32) = value;
            }
        }
        public unsafe float CellHeight {
            get {
                return *(float*)((byte*)this._hf + 36);
            }
            set {
                *(float*)((byte*)this._hf + 36) = value;
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            // Both branches perform the same release, so the disposing flag does not change what
            // is freed.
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
