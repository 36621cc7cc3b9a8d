using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Lorreria.Tools.Math;

namespace Lorreria.RecastManaged.Recast
{
    /// <summary>
    /// A polygon (navigation) mesh for pathfinding.
    /// </summary>
    public unsafe class PolyMesh : IDisposable
    {
        /// <summary>
        /// Native mesh; properties dereference it without checks.
        /// </summary>
        private rcPolyMesh* _mesh;

        private bool _destructWithMe;
        private bool _disposed;

        /// <summary>
        /// When destructWithMe is true, rcFreePolyMesh releases the mesh on Dispose or
        /// finalization; otherwise the caller keeps ownership.
        /// </summary>
        public PolyMesh(rcPolyMesh* mesh, bool destructWithMe)
        {
            _mesh = mesh;
            _destructWithMe = destructWithMe;
            _disposed = false;
        }

        /// <summary>
        /// Allocates an empty native structure that this instance owns, for a build step to fill.
        /// </summary>
        public PolyMesh()
        {
            _mesh = NativeMethods.rcAllocPolyMesh();
            _destructWithMe = true;
            _disposed = false;
        }

        ~PolyMesh()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets the pointer to the underlying native mesh structure.
        /// </summary>
        public rcPolyMesh* GetPointer()
        {
            return _mesh;
        }

        /// <summary>
        /// Gets or sets the mesh's vertexes (list of points).
        /// </summary>
        public ushort* Verts {
            get { return _mesh->verts; }
            set { _mesh->verts = value; }
        }

        /// <summary>
        /// Gets or sets the mesh's polygon list.
        /// </summary>
        public ushort* Polys {
            get { return _mesh->polys; }
            set { _mesh->polys = value; }
        }

        /// <summary>
        /// Gets or sets the mesh's regions for each polygon (one per polygon).
        /// </summary>
        public ushort* Regs {
            get { return _mesh->regs; }
            set { _mesh->regs = value; }
        }

        /// <summary>
        /// Gets or sets the polygon flags (one integer value for each polygon).
        /// </summary>
        public ushort* Flags {
            get { return _mesh->flags; }
            set { _mesh->flags = value; }
        }

        /// <summary>
        /// Gets or sets the areas of the mesh's polygons (one per polygon).
        /// </summary>
        public byte* Areas {
            get { return _mesh->areas; }
            set { _mesh->areas = value; }
        }

        /// <summary>
        /// Gets or sets the number of unique vertexes (points) of the mesh.
        /// </summary>
        public int NVerts {
            get { return _mesh->nverts; }
            set { _mesh->nverts = value; }
        }

        /// <summary>
        /// Gets or sets the number of polygons of the mesh.
        /// </summary>
        public int NPolys {
            get { return _mesh->npolys; }
            set { _mesh->npolys = value; }
        }

        /// <summary>
        /// Gets or sets the maximum number of vertexes per polygon.
        /// </summary>
        public int NVP {
            get { return _mesh->nvp; }
            set { _mesh->nvp = value; }
        }

        /// <summary>
        /// Gets or sets the cell size of the grid.
        /// </summary>
        public float CellSize {
            get { return _mesh->cs; }
            set { _mesh->cs = value; }
        }

        /// <summary>
        /// Gets or sets the cell height of the grid.
        /// </summary>
        public float CellHeight {
            get { return _mesh->ch; }
            set { _mesh->ch = value; }
        }

        /// <summary>
        /// Gets or sets the minimum coordinates of the grid's measures.
        /// </summary>
        public Vector3 BMin {
            get { return *(Vector3*)&_mesh->bmin_x; }
            // The setter writes field by field.
            set { _mesh->bmin_x = value.X; _mesh->bmin_y = value.Y; _mesh->bmin_z = value.Z; }
        }

        /// <summary>
        /// Gets or sets the maximum coordinates of the grid's measures.
        /// </summary>
        public Vector3 BMax {
            get { return *(Vector3*)&_mesh->bmax_x; }
            set { _mesh->bmax_x = value.X; _mesh->bmax_y = value.Y; _mesh->bmax_z = value.Z; }
        }

        #region Dispose
        
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // Both branches free the mesh only once, and only when this instance owns it.
            if (disposing) {
                if (!_disposed && _destructWithMe) {
                    NativeMethods.rcFreePolyMesh(_mesh);
                    _mesh = null;
                    _disposed = true;
                }
            } else {
                if (!_disposed && _destructWithMe) {
                    NativeMethods.rcFreePolyMesh(_mesh);
                    _mesh = null;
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
