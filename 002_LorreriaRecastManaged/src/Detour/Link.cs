using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged.Detour
{	
	/// Provides information explaining how different navigation meshes are connected to each other.
	unsafe public class Link : IDisposable {
	
		dtLink* _l;
		
		/// Link object will be destroyed with the native object
		bool _destructWithMe;
		
		bool _disposed;

		/// Use this as a Detour class wrapper
		///
		/// @param p pointer to native object to wrap
		/// @param destructWithMe destroy, when class object is destroyed
		public Link (dtLink* p, [MarshalAs(UnmanagedType.U1)] bool destructWithMe)
		{
			_l = p;	
			_destructWithMe = destructWithMe;
			_disposed = false;
		}
		
		public Link ()
		{
			// This 12-byte native block belongs to this instance and is freed on disposal.
			_l = (dtLink*)NativeMethods.MallocNative((uint)sizeof(dtLink));
			_destructWithMe = true;
			_disposed = false;
		}

		void Destroy()
		{
			ReleaseNative();
		}
		
		void ReleaseNative()
		{
			// A non-owning wrapper never frees the record or sets _disposed, so disposing it
			// leaves _l usable. For an owner, the flag stops a second call from freeing the record
			// twice.
			if (!_disposed) {
				if (_destructWithMe) {
					NativeMethods.FreeNative(_l);
					_l = null;
					_disposed = true;
				}
			}
		}
		
		/// get pointer to native object
		public dtLink* GetPointer()
		{
			return _l;
		}
		
		
	#region Properties
	
		/// Get link reference to neighbour tile.
		public PolygonReference Ref
		{
			// Accessors dereference _l without checks, so they must not run after an owning
			// instance is disposed, because _l is then null.
			get { return new PolygonReference { Id = _l->@ref }; }
		
			set { _l->@ref = value.Id; }
		}
		
		/// get pointer to neighbour _l.
		public uint Next
		{
			get { return _l->next; }
		
			set { _l->next = value; }
		}
		
		/// identifiers defining this link's part of the edge. 0 <= edge <6
		public byte Edge
		{
			get { return _l->edge; }

			set { _l->edge = value; }
		}
		
		/// if <0xff= 1 is to the right, 0 left of the field projection. if =0xff, edge is parallel to field
		public byte Side
		{
			get { return _l->side; }
			
			set { _l->side = value; }
		}
		
		public byte BMin
		{
			get { return _l->bmin; }

			set { _l->bmin = value; }
		}
		
		public byte BMax
		{
			get { return _l->bmax; }
			
			set { _l->bmax = value; }
		}
		
	#endregion
		
	#region  IDisposable Implementing

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing)
			{
				ReleaseNative();
			}
			else
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
