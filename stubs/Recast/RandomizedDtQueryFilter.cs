/*
 * Stand-in for RandomizedDtQueryFilter of the original native library, a dtQueryFilter with a
 * minimum and a maximum factor between which a path query randomizes area costs; the served Detour
 * has no such filter. QueryFilter allocates only the dtQueryFilter block, so the two factors are
 * kept here by the filter's address, and 1 for both means no randomization.
 */
using System;
using System.Collections.Generic;

namespace Lorreria.RecastManaged.Detour.Native
{
    public struct RandomizedDtQueryFilter { }

    internal static unsafe class RandomizedDtQueryFilterWrapper
    {
        private static readonly Dictionary<IntPtr, float[]> Factors = new Dictionary<IntPtr, float[]>();

        private static float[] Get(RandomizedDtQueryFilter* filter)
        {
            lock (Factors)
            {
                if (!Factors.TryGetValue((IntPtr)filter, out float[] factors))
                {
                    factors = new float[] { 1.0f, 1.0f };
                    Factors[(IntPtr)filter] = factors;
                }
                return factors;
            }
        }

        internal static void rcqfClear(RandomizedDtQueryFilter* filter)
        {
            lock (Factors)
            {
                Factors.Remove((IntPtr)filter);
            }
        }

        internal static float rcqfGetMinRandomizationFactor(RandomizedDtQueryFilter* filter) => Get(filter)[0];

        internal static void rcqfSetMinRandomizationFactor(RandomizedDtQueryFilter* filter, float factor) => Get(filter)[0] = factor;

        internal static float rcqfGetMaxRandomizationFactor(RandomizedDtQueryFilter* filter) => Get(filter)[1];

        internal static void rcqfSetMaxRandomizationFactor(RandomizedDtQueryFilter* filter, float factor) => Get(filter)[1] = factor;

        internal static void rcqfSetRandomizationFactors(RandomizedDtQueryFilter* filter, float minFactor, float maxFactor)
        {
            float[] factors = Get(filter);
            factors[0] = minFactor;
            factors[1] = maxFactor;
        }
    }
}
