/*
 * Stand-in for RandomizedDtQueryFilter of the original native library, a dtQueryFilter with a
 * minimum and a maximum factor between which a path query randomizes area costs; the served Detour
 * has no such filter. The two factors follow the dtQueryFilter block, and 1 for both means no
 * randomization.
 */
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged.Detour.Native
{
    [StructLayout(LayoutKind.Sequential)]
    public struct RandomizedDtQueryFilter
    {
        public dtQueryFilter filter;
        public float minRandomizationFactor;
        public float maxRandomizationFactor;
    }

    internal static unsafe class RandomizedDtQueryFilterWrapper
    {
        internal static void rcqfClear(RandomizedDtQueryFilter* filter) => rcqfSetRandomizationFactors(filter, 1.0f, 1.0f);

        internal static float rcqfGetMinRandomizationFactor(RandomizedDtQueryFilter* filter) => filter->minRandomizationFactor;

        internal static void rcqfSetMinRandomizationFactor(RandomizedDtQueryFilter* filter, float factor) => filter->minRandomizationFactor = factor;

        internal static float rcqfGetMaxRandomizationFactor(RandomizedDtQueryFilter* filter) => filter->maxRandomizationFactor;

        internal static void rcqfSetMaxRandomizationFactor(RandomizedDtQueryFilter* filter, float factor) => filter->maxRandomizationFactor = factor;

        internal static void rcqfSetRandomizationFactors(RandomizedDtQueryFilter* filter, float minFactor, float maxFactor)
        {
            filter->minRandomizationFactor = minFactor;
            filter->maxRandomizationFactor = maxFactor;
        }
    }
}
