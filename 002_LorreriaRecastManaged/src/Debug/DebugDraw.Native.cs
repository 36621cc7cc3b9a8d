/*
 * Builds a native duDebugDraw whose virtual calls land in Module1 and from there in a managed
 * IDebugDraw. The constructor takes the struct from Detour's allocator, points it at one shared
 * vtable and roots the IDebugDraw in a GCHandle kept inside the struct. Dispose(bool) frees the
 * handle and then the memory, guarded by _disposed so it acts once, and the finalizer calls it
 * too.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged.Debug {
    /// <summary>
    /// Holds a DebugDrawManagedWrapper: the duDebugDraw that the served library's debug-draw
    /// routines draw into, whose virtual calls reach the caller's IDebugDraw.
    /// </summary>
    public partial class DebugDraw {
        /// <summary>
        /// Slot order must match duDebugDraw's virtual methods; the Itanium C++ ABI puts two
        /// destructor entries first, hence DebugDrawDestruct twice.
        /// </summary>
        private static readonly unsafe void* VTable = NativeVTable.Create(
            new DebugDrawCall(Module1.DebugDrawDestruct),
            new DebugDrawCall(Module1.DebugDrawDestruct),
            new DebugDrawState(Module1.DebugDrawSetDepthMask),
            new DebugDrawState(Module1.DebugDrawTexture),
            new DebugDrawBeginCall(Module1.DebugDrawBegin),
            new DebugDrawVertexAt(Module1.DebugDrawVertex),
            new DebugDrawVertexXyz(Module1.DebugDrawVertex),
            new DebugDrawVertexAtUv(Module1.DebugDrawVertex),
            new DebugDrawVertexXyzUv(Module1.DebugDrawVertex),
            new DebugDrawCall(Module1.DebugDrawEnd),
            new DebugDrawAreaColor(Module1.DebugDrawAreaToCol));

        public unsafe DebugDraw(IDebugDraw dd) {
            this._dd = (DebugDrawManagedWrapper*)NativeMethods.MallocNative((uint)sizeof(DebugDrawManagedWrapper));
            this._dd->vtable = VTable;
            Module1.GcRootAssign(Module1.GcRootConstruct(&this._dd->root), dd);
            this._disposed = false;
        }
        ~DebugDraw() {
            this.Dispose(false);
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (!this._disposed) {
                // The handle is freed before the memory that holds it.
                Module1.GcRootDestruct(&this._dd->root);
                NativeMethods.FreeNative(this._dd);
                this._dd = null;
                this._disposed = true;
            }
        }
    }
}
