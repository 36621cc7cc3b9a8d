/*
 * Holds a raw pointer to a native debug-draw wrapper, returns it unchanged from GetPointer, and
 * sends public disposal through the disposing overload.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Lorreria.RecastManaged.Debug {
    public partial class DebugDraw : IDisposable {
        bool _disposed;
        unsafe DebugDrawManagedWrapper* _dd;
        public unsafe DebugDrawManagedWrapper* GetPointer() {
            return this._dd;
        }
        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
