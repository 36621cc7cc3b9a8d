using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Lorreria.RecastManaged.Recast
{
    /// <summary>
    /// A contour generated from a heightfield for pathfinding.
    /// </summary>
    public unsafe class ContourSet : IDisposable
    {
        /// <summary>
        /// Native contour set; the properties read and write it directly, so they must not be used
        /// after an owning instance is disposed.
        /// </summary>
        private rcContourSet* _cset;

        private bool _destructWithMe;
        private bool _disposed;

        /// <summary>
        /// When destructWithMe is true, rcFreeContourSet releases the set on Dispose or
        /// finalization; otherwise the caller keeps ownership.
        /// </summary>
        public ContourSet(rcContourSet* cset, bool destructWithMe)
        {
            _cset = cset;
            _destructWithMe = destructWithMe;
            _disposed = false;
        }

        /// <summary>
        /// Allocates an empty native structure that this instance owns, for a build step to fill.
        /// </summary>
        public ContourSet()
        {
            _cset = NativeMethods.rcAllocContourSet();
            _destructWithMe = true;
            _disposed = false;
        }

        ~ContourSet()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets the pointer to the underlying native contour set.
        /// </summary>
        public rcContourSet* GetPointer()
        {
            return _cset;
        }

        /// <summary>
        /// Gets or sets the array containing the set's contours.
        /// </summary>
        public rcContour* Conts {
            get { return _cset->conts; }
            set { _cset->conts = value; }
        }

        /// <summary>
        /// Gets or sets the number of the set's contours.
        /// </summary>
        public int NConts {
            get { return _cset->nconts; }
            set { _cset->nconts = value; }
        }

        #region Dispose

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // Both branches free the set only once, and only when this instance owns it.
            if (disposing) {
                if (!_disposed && _destructWithMe) {
                    NativeMethods.rcFreeContourSet(_cset);
                    _cset = null;
                    _disposed = true;
                }
            } else {
                if (!_disposed && _destructWithMe) {
                    NativeMethods.rcFreeContourSet(_cset);
                    _cset = null;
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
