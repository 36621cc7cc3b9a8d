using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged.Detour
{
    /// <summary>
    /// Descriptor of a filter that determines the costs and other properties of a path.
    /// </summary>
    public unsafe class QueryFilter : IDisposable
    {

        /// <summary>
        /// Allocated by the constructors with MallocNative and released with FreeNative; every
        /// instance owns its filter.
        /// </summary>
        private dtQueryFilter* _filter;
        private bool _disposed = false;

        /// <summary>
        /// Shared by all callers, so changing or disposing it affects every user of Default.
        /// </summary>
        public static readonly QueryFilter Default = new QueryFilter();

        public QueryFilter(ushort includeFlags, ushort excludeFlags)
        {
            _filter = (dtQueryFilter*)NativeMethods.MallocNative((uint)sizeof(dtQueryFilter));
            // If the allocation fails, the pointer stays null and nothing is initialised.
            if (_filter != null) {

                _filter->includeFlags = ushort.MaxValue;
                _filter->excludeFlags = 0;

                // Only area ids 0 to 63 receive a cost here, each starting at 1.
                for (int i = 0; i < 64; i++)
                    _filter->_areaCost[i] = 1.0f;

                _filter->includeFlags = includeFlags;
                _filter->excludeFlags = excludeFlags;

            }
        }

        public QueryFilter() : this((uint)sizeof(dtQueryFilter))
        {
        }

        /// <summary>
        /// Allocates a block of the given size, for a subclass whose native filter extends
        /// dtQueryFilter.
        /// </summary>
        protected QueryFilter(uint size)
        {
            _filter = (dtQueryFilter*)NativeMethods.MallocNative(size);
            if (_filter != null) {

                _filter->includeFlags = ushort.MaxValue;
                _filter->excludeFlags = 0;

                for (int i = 0; i < 64; i++)
                    _filter->_areaCost[i] = 1.0f;
            }
        }

        ~QueryFilter()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets the pointer to the underlying native filter structure.
        /// </summary>
        public dtQueryFilter* GetPointer()
        {
            return _filter;
        }

        /// <summary>
        /// Gets or sets the flags from this filter in order to mark enabled polygons.
        /// </summary>
        public ushort IncludeFlags {
            get { return _filter->includeFlags; }
            set { _filter->includeFlags = value; }
        }

        /// <summary>
        /// Gets or sets the flags from this filter in order to mark disabled polygons.
        /// </summary>
        public ushort ExcludeFlags {
            get { return _filter->excludeFlags; }
            set { _filter->excludeFlags = value; }
        }

        /// <summary>
        /// Gets the cost of a specific area.
        /// </summary>
        /// <param name="areaId">The area id.</param>
        public float GetAreaCost(byte areaId)
        {
            return _filter->_areaCost[areaId];
        }

        /// <summary>
        /// Sets the cost of a specific area.
        /// </summary>
        /// <param name="areaId">The area id.</param>
        /// <param name="cost">The cost.</param>
        public void SetAreaCost(byte areaId, float cost)
        {
            _filter->_areaCost[areaId] = cost;
        }

        #region Dispose

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // Both branches release the native filter and clear the pointer.
            if (disposing) {
                if (!_disposed) {
                    NativeMethods.FreeNative(_filter);
                    _filter = null;
                }
            } else {
                if (!_disposed) {
                    NativeMethods.FreeNative(_filter);
                    _filter = null;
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
