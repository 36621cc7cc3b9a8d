/*
 * Exposes log messages from a native Recast context as a .NET event and releases that context on
 * disposal. DoLog packs a category and a message into event args and raises OnLogMessage.
 * Dispose(true) and Dispose(false) both reach ReleaseUnmanaged, the first through Destroy.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Lorreria.RecastManaged.Recast.Native;

namespace Lorreria.RecastManaged.Recast
{
	public class RecastContextLogEventArgs : EventArgs
	{
		public readonly RecastContextLogCategory Category;
		public readonly string Message;

		public RecastContextLogEventArgs(RecastContextLogCategory category, string message)
		{
			Category = category;
			Message = message;
		}
	}

	public partial class RecastContextManagedWrapper : IDisposable
	{
		internal unsafe rcContext* NativeContext;

		public event EventHandler<RecastContextLogEventArgs> OnLogMessage;

		private void Destroy()
		{
			ReleaseUnmanaged();
		}

		internal void DoLog(RecastContextLogCategory category, string message)
		{
			// The local copy keeps the null check and the call on the same delegate, even if
			// handlers change concurrently.
			var handler = OnLogMessage;
			var args = new RecastContextLogEventArgs(category, message);
			if (handler != null) handler(this, args);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Destroy();
			}
			else
			{
				ReleaseUnmanaged();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
