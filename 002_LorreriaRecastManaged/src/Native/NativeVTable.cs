/*
 * Turns managed delegates into a vtable that native code can call. Create lays out a pointer
 * table, puts each delegate's unmanaged entry point in the given slot order, and returns the
 * address a C++ object stores as its vtable pointer. The delegate types below give each virtual
 * function's signature, with the object pointer first. NativeRecastContext builds its table from
 * ContextCall, ContextLog, ContextTimer and ContextTime this way.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged
{
    /// <summary>
    /// Builds the vtable of a C++ object whose virtual calls reach managed methods. The layout is
    /// the Itanium C++ ABI's, which x86-64 and Arm64 share: the offset to the top and the type info
    /// come first, and the object points past them at the first virtual function.
    /// </summary>
    internal static unsafe class NativeVTable
    {
        /// <summary>
        /// The native side keeps only function pointers, so the delegates behind them live here.
        /// </summary>
        private static readonly List<Delegate> Callbacks = new List<Delegate>();

        /// <summary>
        /// The slot order must follow the native class's order of virtual functions, because native
        /// code calls each one by its index. For example, 8 delegates take (8 + 2) * 8 = 80 bytes,
        /// and the returned pointer is at byte 16.
        /// </summary>
        internal static void* Create(params Delegate[] slots)
        {
            // The table lives in unmanaged memory so its address never moves.
            void** table = (void**)Marshal.AllocHGlobal((slots.Length + 2) * IntPtr.Size);
            table[0] = null;
            table[1] = null;
            // The lock keeps List.Add from racing when tables are built on several threads.
            lock (Callbacks)
            {
                for (int i = 0; i < slots.Length; i++)
                {
                    // A function pointer does not keep its delegate alive, so the list holds it;
                    // otherwise the collector could free the entry point native code still calls.
                    Callbacks.Add(slots[i]);
                    table[i + 2] = (void*)Marshal.GetFunctionPointerForDelegate(slots[i]);
                }
            }
            // The object points past the two header slots, at the first function pointer.
            return table + 2;
        }
    }

    /// <summary>
    /// Every signature takes the native object's address first, where the C++ this pointer goes.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void DebugDrawCall(DebugDrawManagedWrapper* dd);

    /// <summary>
    /// C++ bool is one byte, and U1 keeps it from being marshalled as a 4-byte BOOL.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void DebugDrawState(DebugDrawManagedWrapper* dd, [MarshalAs(UnmanagedType.U1)] bool state);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void DebugDrawBeginCall(DebugDrawManagedWrapper* dd, duDebugDrawPrimitives prim, float size);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void DebugDrawVertexAt(DebugDrawManagedWrapper* dd, float* pos, uint color);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void DebugDrawVertexXyz(DebugDrawManagedWrapper* dd, float x, float y, float z, uint color);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void DebugDrawVertexAtUv(DebugDrawManagedWrapper* dd, float* pos, uint color, float* uv);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void DebugDrawVertexXyzUv(DebugDrawManagedWrapper* dd, float x, float y, float z, uint color, float u, float v);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate uint DebugDrawAreaColor(DebugDrawManagedWrapper* dd, uint area);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void ContextCall(rcContext* ctx);

    /// <summary>
    /// The message comes as raw chars with a length, not as a managed string.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void ContextLog(rcContext* ctx, rcLogCategory category, sbyte* msg, int len);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void ContextTimer(rcContext* ctx, rcTimerLabel label);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate int ContextTime(rcContext* ctx, rcTimerLabel label);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void FileIOCall(void* io);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool FileIOState(void* io);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool FileIOTransfer(void* io, void* ptr, UIntPtr size);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe delegate bool TileLoader(int x, int y, void* userArg);
}
