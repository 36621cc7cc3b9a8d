/*
 * Exposes static wrappers over native build functions; each passes the shared _context plus the
 * native pointer of every managed argument and returns the native boolean result. Output objects
 * are created on the managed side first, and their pointers are handed to the native call to be
 * filled before being returned through out parameters. The two merge methods build a temporary
 * native array of pointers, pass it to the native merge call and free it afterwards. The methods
 * follow the build stages from heightfield filtering to detail meshes, but the class itself
 * enforces no order between calls.
 */
using System.Runtime.InteropServices;
using Lorreria.RecastManaged;

namespace Lorreria.RecastManaged.Recast
{
    public partial class Recast
    {
        /// <summary>
        /// Shared by every call in this class: a plain native context, or the context of the newest
        /// live RecastContextManagedWrapper.
        /// </summary>
        internal static unsafe rcContext* _context = Native.NativeRecastContext.Plain;

        #region rcFilterLowHangingObstacles
        /// <summary>
        /// Works on solid in place through its native pointer; the method returns nothing, so the
        /// caller gets no result to check.
        /// </summary>
        public static void FilterLowHangingWalkableObstacles(int walkableClimb, Heightfield solid)
        {
            unsafe
            {
                Module1.rcFilterLowHangingWalkableObstacles(_context, walkableClimb, solid.GetPointer());
            }
        }
        #endregion

        /// <summary>
        /// Like the other filters, this changes solid in place and reports nothing back.
        /// </summary>
        public static void FilterLedgeSpans(int walkableHeight, int walkableClimb, Heightfield solid)
        {
            unsafe
            {
                Module1.rcFilterLedgeSpans(_context, walkableHeight, walkableClimb, solid.GetPointer());
            }
        }

        public static void FilterWalkableLowHeightSpans(int walkableHeight, Heightfield solid)
        {
            unsafe
            {
                Module1.rcFilterWalkableLowHeightSpans(_context, walkableHeight, solid.GetPointer());
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool BuildCompactHeightfield(int walkableHeight, int walkableClimb, Heightfield hf, out CompactHeightfield chf)
        {
            // Created before the call so the native function has a destination; chf is assigned
            // even when ret is false, so callers should check the return value before using it.
            CompactHeightfield result = new();
            bool ret;
            unsafe
            {
                ret = Module1.rcBuildCompactHeightfield(_context, walkableHeight, walkableClimb, hf.GetPointer(), result.GetPointer());
            }
            chf = result;
            return ret;
        }
        /// <summary>
        /// Changes chf in place through its pointer; the native boolean is returned unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool ErodeWalkableArea(int radius, CompactHeightfield chf)
        {
            unsafe
            {
                return Module1.rcErodeWalkableArea(_context, radius, chf.GetPointer());
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool BuildDistanceField(CompactHeightfield chf)
        {
            unsafe
            {
                return Module1.rcBuildDistanceField(_context, chf.GetPointer());
            }
        }

        /// <summary>
        /// Both region builders take the same arguments and write into chf, so either can be used
        /// at this point in the build.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool BuildRegions(CompactHeightfield chf, int borderSize, int minRegionSize, int mergeRegionSize)
        {
            unsafe
            {
                return Module1.rcBuildRegions(_context, chf.GetPointer(), borderSize, minRegionSize, mergeRegionSize);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool BuildRegionsMonotone(CompactHeightfield chf, int borderSize, int minRegionSize, int mergeRegionSize)
        {
            unsafe
            {
                return Module1.rcBuildRegionsMonotone(_context, chf.GetPointer(), borderSize, minRegionSize, mergeRegionSize);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool BuildContours(CompactHeightfield chf, float maxError, int maxEdgeLen, out ContourSet cset)
        {
            ContourSet result = new();
            bool ret;
            unsafe
            {
                // The last argument is fixed at 1 and is not exposed as a parameter.
                ret = Module1.rcBuildContours(_context, chf.GetPointer(), maxError, maxEdgeLen, result.GetPointer(), 1);
            }
            cset = result;
            return ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool BuildPolyMesh(ContourSet cset, int nvp, out PolyMesh mesh)
        {
            PolyMesh result = new();
            bool ret;
            unsafe
            {
                // nvp is forwarded unchanged, and the native call fills result through its
                // pointer.
                ret = Module1.rcBuildPolyMesh(_context, cset.GetPointer(), nvp, result.GetPointer());
            }
            mesh = result;
            return ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool MergePolyMeshes(PolyMesh[] meshes, out PolyMesh mesh)
        {
            unsafe
            {
                // meshes must be non-null, because its Length is read before anything else.
                int i;
                rcPolyMesh** unsafemeshes;
                {
                    uint num;
                    // Lengths above 536870911 would overflow when multiplied by 8, so the request
                    // is saturated to uint.MaxValue instead of wrapping to a small size.
                    if ((uint)meshes.Length > 536870911u)
                    {
                        num = uint.MaxValue;
                    }
                    else
                    {
                        // Eight bytes per pointer slot, so 3 meshes request 24 bytes.
                        num = (uint)meshes.Length << 3;
                    }
                    unsafemeshes = (rcPolyMesh**)NativeMethods.MallocNative(num);
                }
                i = 0;
                // The guard makes an empty array skip the do-while, which would otherwise write
                // slot 0 of a zero-byte buffer; the native call then gets a count of 0.
                if (0 < meshes.Length)
                {
                    do
                    {
                        // Slot i holds the native pointer of meshes[i], so meshes[2] fills bytes
                        // 16 to 23.
                        unsafemeshes[i] = meshes[i].GetPointer();
                        i++;
                    }
                    while (i < meshes.Length);
                }
                PolyMesh result = new();
                // mesh and result are the same object, so the caller sees whatever the native call
                // writes through result's pointer.
                mesh = result;
                bool ret = Module1.rcMergePolyMeshes(_context, unsafemeshes, meshes.Length, result.GetPointer());
                // Only the pointer array is freed; the meshes it pointed to are left alone.
                NativeMethods.FreeNative(unsafemeshes);
                return ret;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool BuildPolyMeshDetail(PolyMesh mesh, CompactHeightfield chf, float sampleDist, float sampleMaxError, out PolyMeshDetail dmesh)
        {
            // Filled from both mesh and chf, so those two are normally the outputs of the earlier
            // stages.
            PolyMeshDetail result = new();
            bool ret;
            unsafe
            {
                ret = Module1.rcBuildPolyMeshDetail(_context, mesh.GetPointer(), chf.GetPointer(), sampleDist, sampleMaxError, result.GetPointer());
            }
            dmesh = result;
            return ret;
        }

        /// <summary>
        /// Follows the same pattern as MergePolyMeshes, using detail meshes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool MergePolyMeshDetails(PolyMeshDetail[] meshes, out PolyMeshDetail mesh)
        {
            unsafe
            {
                int i;
                rcPolyMeshDetail** unsafemeshes;
                {
                    uint num;
                    // Saturates the byte count rather than letting Length * 8 wrap around.
                    if ((uint)meshes.Length > 536870911u)
                    {
                        num = uint.MaxValue;
                    }
                    else
                    {
                        // At eight bytes per slot, 4 detail meshes request 32 bytes.
                        num = (uint)meshes.Length << 3;
                    }
                    unsafemeshes = (rcPolyMeshDetail**)NativeMethods.MallocNative(num);
                }
                i = 0;
                // Skipped for an empty array, and the native merge is then called with a count of
                // 0.
                if (0 < meshes.Length)
                {
                    do
                    {
                        unsafemeshes[i] = meshes[i].GetPointer();
                        i++;
                    }
                    while (i < meshes.Length);
                }
                PolyMeshDetail result = new();
                mesh = result;
                bool ret = Module1.rcMergePolyMeshDetails(_context, unsafemeshes, meshes.Length, result.GetPointer());
                // The buffer is freed after the native call returns and before the result is
                // handed back.
                NativeMethods.FreeNative(unsafemeshes);
                return ret;
            }
        }
    }
}
