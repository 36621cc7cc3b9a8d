using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Lorreria.Tools.Math;

namespace Lorreria.RecastManaged.Recast
{
    /// <summary>
    /// A compact heightfield for pathfinding.
    /// </summary>
    public unsafe class CompactHeightfield : IDisposable
    {
        /// <summary>
        /// Native structure this wrapper reads and writes; all properties dereference it without a
        /// null check.
        /// </summary>
        private rcCompactHeightfield* _chf;

        private bool _destructWithMe;
        private bool _disposed;

        /// <summary>
        /// When destructWithMe is true, this instance frees the heightfield with
        /// rcFreeCompactHeightfield on Dispose or finalization; when false, the caller keeps
        /// ownership.
        /// </summary>
        public CompactHeightfield(rcCompactHeightfield* chf, bool destructWithMe)
        {
            _chf = chf;
            _destructWithMe = destructWithMe;
            _disposed = false;
        }

        /// <summary>
        /// Allocates an empty native structure that this instance owns, for a build step to fill.
        /// </summary>
        public CompactHeightfield()
        {
            _chf = NativeMethods.rcAllocCompactHeightfield();
            _destructWithMe = true;
            _disposed = false;
        }

        ~CompactHeightfield()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets or sets the minimum coordinates of the grid's measures.
        /// </summary>
        public Vector3 BMin {
            // The bounds are stored as three separate floats, so the vector is assembled field by
            // field.
            get { return new Vector3(_chf->BMin_x, _chf->BMin_y, _chf->BMin_z); }
            set { _chf->BMin_x = value.X; _chf->BMin_y = value.Y; _chf->BMin_z = value.Z; }
        }

        /// <summary>
        /// Gets or sets the maximum coordinates of the grid's measures.
        /// </summary>
        public Vector3 BMax {
            get { return new Vector3(_chf->BMax_x, _chf->BMax_y, _chf->BMax_z); }
            set { _chf->BMax_x = value.X; _chf->BMax_y = value.Y; _chf->BMax_z = value.Z; }
        }

        /// <summary>
        /// Gets or sets the cell size of the grid.
        /// </summary>
        public float CellSize {
            get { return _chf->cs; }
            set { _chf->cs = value; }
        }

        /// <summary>
        /// Gets or sets the cell height of the grid.
        /// </summary>
        public float CellHeight {
            get { return _chf->ch; }
            set { _chf->ch = value; }
        }

        /// <summary>
        /// Gets or sets the grid's width.
        /// </summary>
        public int Width {
            get { return _chf->width; }
            set { _chf->width = value; }
        }

        /// <summary>
        /// Gets or sets the grid's height.
        /// </summary>
        public int Height {
            get { return _chf->height; }
            set { _chf->height = value; }
        }

        /// <summary>
        /// Gets or sets the agent height for which the grid is valid.
        /// </summary>
        public int WalkableHeight {
            get { return _chf->walkableHeight; }
            set { _chf->walkableHeight = value; }
        }

        /// <summary>
        /// Gets or sets the agent climbing height for which the grid is valid.
        /// </summary>
        public int WalkableClimb {
            get { return _chf->walkableClimb; }
            set { _chf->walkableClimb = value; }
        }

        /// <summary>
        /// Gets or sets the array of areas of the grid's spans (length depending on the grid's span count).
        /// </summary>
        public byte* Areas {
            get { return _chf->areas; }
            set { _chf->areas = value; }
        }

        /// <summary>
        /// Gets the pointer to the underlying native heightfield structure.
        /// </summary>
        public rcCompactHeightfield* GetPointer()
        {
            return _chf;
        }

        /// <summary>
        /// Gets all spans of the grid. This may impose many copy operations. Does not create
        /// managed CompactSpan instances that destruct native memory.
        /// </summary>
        public CompactSpan[] GetAllSpans()
        {
            var chf = _chf;

            var ss = new CompactSpan[chf->SpanCount];

            for (int i = 0; i < chf->SpanCount; i++)
                ss[i] = new CompactSpan(chf->Spans + i, false);

            return ss;
        }

        /// <summary>
        /// Gets all cells of the grid. This may impose many copy operations. Does not create
        /// managed CompactCell instances that destruct native memory.
        /// </summary>
        public CompactCell[,] GetAllCells()
        {
            var chf = _chf;

            var cs = new CompactCell[chf->width, chf->height];

            for (int y = 0; y < chf->height; y++)
                for (int x = 0; x < chf->width; x++)
                    cs[x, y] = new CompactCell(chf->cells + (x + y * chf->width), false);

            return cs;
        }

        /// <summary>
        /// Gets all cells of the grid as one dimension array. This may impose many copy operations. 
        /// Does not create managed CompactCell instances that destruct native memory.
        /// </summary>
        public CompactCell[] GetAllCellsFlat()
        {
            var chf = _chf;

            var cs = new CompactCell[chf->width * chf->height];

            for (int i = 0; i < chf->width * chf->height; i++)
                cs[i] = new CompactCell(chf->cells + i, false);

            return cs;
        }

        #region Dispose

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // Both branches do the same work. Clearing the pointer and setting the flag make a
            // repeated Dispose do nothing. A non-owning instance never frees anything.
            if (disposing) {
                if (!_disposed && _destructWithMe) {
                    NativeMethods.rcFreeCompactHeightfield(_chf);
                    _chf = null;
                    _disposed = true;
                }
            } else {
                if (!_disposed && _destructWithMe) {
                    NativeMethods.rcFreeCompactHeightfield(_chf);
                    _chf = null;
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
