using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Lorreria.Tools.Math;

namespace Lorreria.RecastManaged.Detour
{
    /// <summary>
    /// Represents a connection that does not match the default grid.
    /// </summary>
    public unsafe class OffMeshConnection : IDisposable
    {
        /// <summary>
        /// Native connection; pos holds six floats, start at pos[0..2] and end at pos[3..5].
        /// </summary>
        private dtOffMeshConnection* _con;

        private bool _destructWithMe;
        private bool _disposed;

        /// <summary>
        /// When destructWithMe is true, FreeNative releases the connection on Dispose or
        /// finalization, so it must come from MallocNative.
        /// </summary>
        public OffMeshConnection(dtOffMeshConnection* con, bool destructWithMe)
        {
            _con = con;
            _destructWithMe = destructWithMe;
            _disposed = false;
        }

        /// <summary>
        /// Allocates a connection whose fields are not assigned here; set them all before use.
        /// </summary>
        public OffMeshConnection(bool destructWithMe)
        {
            _con = (dtOffMeshConnection*)NativeMethods.MallocNative((uint)sizeof(dtOffMeshConnection));
            _destructWithMe = destructWithMe;
            _disposed = false;
        }

        public OffMeshConnection()
        {
            _con = (dtOffMeshConnection*)NativeMethods.MallocNative((uint)sizeof(dtOffMeshConnection));
            _destructWithMe = true;
            _disposed = false;
        }

        ~OffMeshConnection()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets the pointer to the underlying native connection.
        /// </summary>
        public dtOffMeshConnection* GetPointer()
        {
            return _con;
        }

        /// <summary>
        /// Gets or sets the start position of the connection.
        /// </summary>
        public Vector3 Start {
            // Reinterprets the start of the struct as a Vector3, so pos must be its first field.
            get { return *(Vector3*)_con; }
            set { *(Vector3*)_con = value; }
        }

        /// <summary>
        /// Gets or sets the end position of the connection.
        /// </summary>
        public Vector3 End {
            get { return *(Vector3*)&_con->pos[3]; }
            set { *(Vector3*)&_con->pos[3] = value; }
        }

        /// <summary>
        /// Gets or sets the radius of the connection's end point.
        /// </summary>
        public float Radius {
            get { return _con->rad; }
            set { _con->rad = value; }
        }

        /// <summary>
        /// Gets or sets the index of the polygon which contains this connection.
        /// </summary>
        public ushort PolyIndex {
            get { return _con->poly; }
            set { _con->poly = value; }
        }

        /// <summary>
        /// Gets or sets the flags (<see cref="DirectionFlags"/>).
        /// </summary>
        public DirectionFlags Flags {
            // The native field is a byte, so flag values above 255 are truncated.
            get { return (DirectionFlags)_con->flags; }
            set { _con->flags = (byte)value; }
        }

        /// <summary>
        /// Gets or sets the side of the connection.
        /// </summary>
        public byte Side {
            get { return _con->side; }
            set { _con->side = value; }
        }

        #region Dispose

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // Both branches free the connection only once, and only when this instance owns it.
            if (disposing) {
                if (!_disposed && _destructWithMe) {
                    NativeMethods.FreeNative(_con);
                    _con = null;
                    _disposed = true;
                }
            } else {
                if (!_disposed && _destructWithMe) {
                    NativeMethods.FreeNative(_con);
                    _con = null;
                    _disposed = true;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
