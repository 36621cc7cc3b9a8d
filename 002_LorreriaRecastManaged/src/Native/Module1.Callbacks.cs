using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Diagnostics;
using Lorreria.RecastManaged;
using Lorreria.RecastManaged.Debug;
using Lorreria.RecastManaged.Detour;
using Lorreria.RecastManaged.Recast;
using Lorreria.Tools.Math;

    /// <summary>
    /// The bodies behind the native vtables and the tile loader: the served library calls these
    /// through NativeVTable's function pointers.
    /// </summary>
    internal partial class Module1
    {
        /// <summary>
        /// The colour comes packed as duRGBA, red in byte 0 and alpha in byte 3, and FromArgb takes
        /// alpha first, so bytes 3, 0, 1 and 2 are handed to it in that order.
        /// </summary>
        internal static unsafe Color DebugDrawToColor(DebugDrawManagedWrapper* dd, uint color)
        {
            return Color.FromArgb((byte)(color >> 24), (byte)color, (byte)(color >> 8), (byte)(color >> 16));
        }
        
        internal static unsafe void DebugDrawSetDepthMask(DebugDrawManagedWrapper* dd, [MarshalAs(UnmanagedType.U1)] bool state)
        {
            // The wrapper keeps its IDebugDraw as a GCHandle value in root.
            // Converting a zero value throws InvalidOperationException, and a handle with no
            // target makes the interface call throw.
            ((IDebugDraw)((GCHandle)(*(IntPtr*)&dd->root)).Target).SetDepthMask(state);
        }
        
        internal static unsafe void DebugDrawBegin(DebugDrawManagedWrapper* dd, duDebugDrawPrimitives prim, float size)
        {
            ((IDebugDraw)((GCHandle)(*(IntPtr*)&dd->root)).Target).Begin((DebugDrawPrimitives)prim, size);
        }
        
        internal static unsafe void DebugDrawVertex(DebugDrawManagedWrapper* dd, float* pos, uint color)
        {
            // pos must point to at least three consecutive floats, read as x, y and z.
            Vector3 point = new Vector3(pos[0], pos[1], pos[2]);
            ((IDebugDraw)((GCHandle)(*(IntPtr*)&dd->root)).Target).Vertex(point, DebugDrawToColor(dd, color));
        }
        
        internal static unsafe void DebugDrawVertex(DebugDrawManagedWrapper* dd, float x, float y, float z, uint color)
        {
            ((IDebugDraw)((GCHandle)(*(IntPtr*)&dd->root)).Target).Vertex(new Vector3(x, y, z), DebugDrawToColor(dd, color));
        }
        
        internal static unsafe void DebugDrawEnd(DebugDrawManagedWrapper* dd)
        {
            ((IDebugDraw)((GCHandle)(*(IntPtr*)&dd->root)).Target).End();
        }
        
        /// <summary>
        /// Allocates a normal GCHandle with no target and stores it in the first field.
        /// GcRootAssign sets the target later, and GcRootDestruct must run to free the handle.
        /// </summary>
        [DebuggerStepThrough()]
        [SecuritySafeCritical()]
        internal static unsafe GcRoot* GcRootConstruct(GcRoot* root)
        {
            *(IntPtr*)root = (IntPtr)GCHandle.Alloc(null);
            return root;
        }
        
        /// <summary>
        /// Frees the handle and zeroes the slot. A second call then reads zero, and the conversion
        /// throws.
        /// </summary>
        [SecurityCritical()]
        [DebuggerStepThrough()]
        internal static unsafe void GcRootDestruct(GcRoot* root)
        {
            ((GCHandle)(*(IntPtr*)root)).Free();
            *(IntPtr*)root = IntPtr.Zero;
        }
        
        /// <summary>
        /// Only the target changes, so the handle value already stored elsewhere keeps resolving to
        /// the new object.
        /// </summary>
        [SecurityCritical()]
        [DebuggerStepThrough()]
        internal static unsafe GcRoot* GcRootAssign(GcRoot* root, IDebugDraw t)
        {
            GCHandle handle = (GCHandle)(*(IntPtr*)root);
            handle.Target = t;
            return root;
        }
        
        /// <summary>
        /// The timer hooks do nothing; the log hook hands each entry to the RecastContextManagedWrapper
        /// whose handle follows the context.
        /// </summary>
        internal static unsafe void ContextDoResetLog(rcContext* ctx)
        {
        }
        
        internal static unsafe void ContextDoLog(rcContext* ctx, rcLogCategory category, sbyte* msg, int len)
        {
            GCHandle owner = GCHandle.FromIntPtr(*(IntPtr*)(ctx + 1));
            (owner.Target as RecastContextManagedWrapper)?.DoLog((RecastContextLogCategory)category, new string(msg, 0, len));
        }
        
        /// <summary>
        /// The destructor slots: the context's memory is freed by NativeRecastContext.
        /// </summary>
        internal static unsafe void ContextDestruct(rcContext* ctx)
        {
        }

        internal static unsafe void ContextDoResetTimers(rcContext* ctx)
        {
        }
        
        internal static unsafe void ContextDoStartTimer(rcContext* ctx, rcTimerLabel label)
        {
        }
        
        internal static unsafe void ContextDoStopTimer(rcContext* ctx, rcTimerLabel label)
        {
        }
        
        /// <summary>
        /// Timers are never started by these hooks, so -1 reports that no time is available.
        /// </summary>
        internal static unsafe int ContextDoGetAccumulatedTime(rcContext* ctx, rcTimerLabel label)
        {
            return -1;
        }
        
        /// <summary>
        /// Returns false when userArg is null or when the handle target is not exactly a
        /// LoadTileDelegate. Otherwise it returns the delegate's result. GCHandle.FromIntPtr throws
        /// if userArg is not a live handle.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool LoadTileCallback(int x, int y, void* userArg)
        {
            if (userArg != null)
            {
                LoadTileDelegate target = GCHandle.FromIntPtr(new IntPtr(userArg)).Target as LoadTileDelegate;
                if (target != null && target.GetType() == typeof(LoadTileDelegate))
                {
                    return target.Invoke(x, y);
                }
            }
            return false;
        }

        internal static unsafe void DebugDrawTexture(DebugDrawManagedWrapper* dd, [MarshalAs(UnmanagedType.U1)] bool state)
        {
        }

        /// <summary>
        /// The texture coordinates are dropped: IDebugDraw draws without textures.
        /// </summary>
        internal static unsafe void DebugDrawVertex(DebugDrawManagedWrapper* dd, float* pos, uint color, float* uv)
        {
            DebugDrawVertex(dd, pos, color);
        }

        internal static unsafe void DebugDrawVertex(DebugDrawManagedWrapper* dd, float x, float y, float z, uint color, float u, float v)
        {
            DebugDrawVertex(dd, x, y, z, color);
        }

        [DllImport(NativeMethods.DebugUtilsLibrary, EntryPoint = "_ZN11duDebugDraw9areaToColEj")]
        internal static extern unsafe uint DebugDrawAreaToCol(DebugDrawManagedWrapper* dd, uint area);

        /// <summary>
        /// The destructor slots: the wrapper's memory is freed by DebugDraw, not by the library.
        /// </summary>
        internal static unsafe void DebugDrawDestruct(DebugDrawManagedWrapper* dd)
        {
        }
    }
