using System;
using System.Runtime.InteropServices;
using Lorreria.RecastManaged.Recast.Native;

namespace Lorreria.RecastManaged.Recast
{
	public partial class RecastContextManagedWrapper
	{
		/// <summary>
		/// The build steps log into the newest live wrapper: Recast's calls use its context until
		/// it is released.
		/// </summary>
		public unsafe RecastContextManagedWrapper()
		{
			NativeContext = NativeRecastContext.Create(GCHandle.ToIntPtr(GCHandle.Alloc(this, GCHandleType.Weak)));
			Recast._context = NativeContext;
		}

		private unsafe void ReleaseUnmanaged()
		{
			if (NativeContext != null)
			{
				if (Recast._context == NativeContext)
				{
					Recast._context = NativeRecastContext.Plain;
				}
				NativeRecastContext.Free(NativeContext);
				NativeContext = null;
			}
		}
	}
}

namespace Lorreria.RecastManaged.Recast.Native
{
	/// <summary>
	/// A native rcContext whose virtual calls reach Module1's Context callbacks, followed by the
	/// handle of the wrapper that receives its log entries.
	/// </summary>
	internal static unsafe class NativeRecastContext
	{
		private static readonly void* VTable = NativeVTable.Create(
			new ContextCall(Module1.ContextDestruct),
			new ContextCall(Module1.ContextDestruct),
			new ContextCall(Module1.ContextDoResetLog),
			new ContextLog(Module1.ContextDoLog),
			new ContextCall(Module1.ContextDoResetTimers),
			new ContextTimer(Module1.ContextDoStartTimer),
			new ContextTimer(Module1.ContextDoStopTimer),
			new ContextTime(Module1.ContextDoGetAccumulatedTime));

		/// <summary>
		/// Logging and timers off: the context the build steps use while no wrapper is alive.
		/// </summary>
		internal static readonly rcContext* Plain = Create(IntPtr.Zero);

		internal static rcContext* Create(IntPtr owner)
		{
			rcContext* context = (rcContext*)NativeMethods.MallocNative((uint)(sizeof(rcContext) + IntPtr.Size));
			context->vtable = VTable;
			context->m_logEnabled = context->m_timerEnabled = (byte)(owner != IntPtr.Zero ? 1 : 0);
			*(IntPtr*)(context + 1) = owner;
			return context;
		}

		internal static void Free(rcContext* context)
		{
			GCHandle.FromIntPtr(*(IntPtr*)(context + 1)).Free();
			NativeMethods.FreeNative(context);
		}
	}
}
