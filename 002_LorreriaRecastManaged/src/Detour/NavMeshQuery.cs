/*
 * Wraps a native Detour query object and lets a managed delegate act as its tile loader. A
 * GCHandle to the delegate is written into the query's user-data slot, next to a native callback
 * from NativeMethods, so native code can reach the delegate. The _tileLoaderDel field also keeps
 * the current delegate referenced.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Lorreria.RecastManaged.Detour
{
    public partial class NavMeshQuery : IDisposable
    {
        /// <summary>
        /// The first two pointer-sized fields of the native query hold the callback's user data
        /// (offset 0) and the callback function (offset 8).
        /// </summary>
        private unsafe dtNavMeshQuery* _query;
        private bool _destructWithMe;
        private bool _disposed;
        private LoadTileDelegate _tileLoaderDel;

        public unsafe NavMeshQuery(dtNavMeshQuery* query, [MarshalAs(UnmanagedType.U1)] bool destructWithMe)
        {
            _query = query;
            // Clearing the loader frees any non-null value already at offset 0 as a GCHandle. That
            // slot in a wrapped query must therefore be null or hold a handle made by
            // SetTileLoaderFunction.
            SetTileLoaderFunction(null);
            _destructWithMe = destructWithMe;
            _disposed = false;
        }

        public unsafe NavMeshQuery()
        {
            _query = NativeMethods.dtAllocNavMeshQuery();
            _destructWithMe = true;
            _disposed = false;
        }

        public unsafe Status Init(NavMesh mesh, Int32 maxNodes)
        {
            return new Status(NativeMethods.InitNavMeshQuery(_query, mesh.GetPointer(), maxNodes));
        }

        public unsafe Status UpdateSlicedFindPath(Int32 maxIter)
        {
            return new Status(NativeMethods.UpdateSlicedFindPath(_query, maxIter));
        }

        /// <summary>
        /// Frees the previous delegate's handle before storing a new one, so each call allocates at
        /// most one handle and releases the last. Passing null removes the loader and zeroes both
        /// slots.
        /// </summary>
        public unsafe void SetTileLoaderFunction(LoadTileDelegate del)
        {
            _tileLoaderDel = del;
            void* ud = *(void**)_query;
            if (ud != null)
            {
                GCHandle.FromIntPtr(new IntPtr(ud)).Free();
            }
            if (del == null)
            {
                *(IntPtr*)((IntPtr)_query + 8) = IntPtr.Zero;
                *(IntPtr*)_query = IntPtr.Zero;
            }
            else
            {
                IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(_tileLoaderDel));
                *(void**)((IntPtr)_query + 8) = NativeMethods.TileLoaderCallback;
                *(void**)_query = handle.ToPointer();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            ReleaseNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
