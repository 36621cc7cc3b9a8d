using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Lorreria.RecastManaged.Recast
{
    /// <summary>
    /// Managed view of a native detail mesh that adds height detail to each polygon of a PolyMesh.
    /// </summary>
    public unsafe class PolyMeshDetail : IDisposable
    {
        private rcPolyMeshDetail* _mesh;
        
        private bool _destructWithMe;
        private bool _disposed;

        /// <summary>
        /// When destructWithMe is true, rcFreePolyMeshDetail releases the mesh on Dispose or
        /// finalization; otherwise the caller keeps ownership.
        /// </summary>
        public PolyMeshDetail(rcPolyMeshDetail* mesh, bool destructWithMe)
        {
            _mesh = mesh;
            _destructWithMe = destructWithMe;
            _disposed = false;
        }

        /// <summary>
        /// Allocates an empty native structure that this instance owns, for a build step to fill.
        /// </summary>
        public PolyMeshDetail()
        {
            _mesh = NativeMethods.rcAllocPolyMeshDetail();
            _destructWithMe = true;
            _disposed = false;
        }

        ~PolyMeshDetail()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets the pointer to the underlying native mesh detail structure.
        /// </summary>
        public rcPolyMeshDetail* GetPointer()
        {
            return _mesh;
        }

        /// <summary>
        /// Gets or sets the mesh's sub meshes (list).
        /// </summary>
        public uint* Meshes {
            get { return _mesh->meshes; }
            set { _mesh->meshes = value; }
        }

        /// <summary>
        /// Gets or sets the mesh's vertexes (coordinates list).
        /// </summary>
        public float* Verts {
            get { return _mesh->verts; }
            set { _mesh->verts = value; }
        }

        /// <summary>
        /// Gets or sets the mesh's triangles (vertex indexes list).
        /// </summary>
        public byte* Tris {
            get { return _mesh->tris; }
            set { _mesh->tris = value; }
        }

        /// <summary>
        /// Gets or sets the number of the mesh's sub meshes.
        /// </summary>
        public int NMeshes {
            get { return _mesh->nmeshes; }
            set { _mesh->nmeshes = value; }
        }

        /// <summary>
        /// Gets or sets the number of the mesh's unique vertexes (points).
        /// </summary>
        public int NVerts {
            get { return _mesh->nverts; }
            set { _mesh->nverts = value; }
        }

        /// <summary>
        /// Gets or sets the number of the mesh's triangles.
        /// </summary>
        public int NTris {
            get { return _mesh->ntris; }
            set { _mesh->ntris = value; }
        }

        #region Dispose
        
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // Both branches free the mesh only once, and only when this instance owns it.
            if (disposing) {
                if (!_disposed && _destructWithMe) {
                    NativeMethods.rcFreePolyMeshDetail(_mesh);
                    _mesh = null;
                    _disposed = true;
                }
            } else {
                if (!_disposed && _destructWithMe) {
                    NativeMethods.rcFreePolyMeshDetail(_mesh);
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
