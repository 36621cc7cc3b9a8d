/*
 * Wraps a native randomized query filter whose memory is owned by the QueryFilter base class and
 * sized in the constructor to the native struct. Every member casts that block's pointer and
 * forwards to a native wrapper call.
 */
using Lorreria.RecastManaged.Detour.Native;

namespace Lorreria.RecastManaged.Detour
{
	public unsafe class RandomizedQueryFilter : QueryFilter
	{
		/// <summary>
		/// Starts without randomization, since the native block comes uninitialised.
		/// </summary>
		public RandomizedQueryFilter() : base((uint)sizeof(RandomizedDtQueryFilter))
		{
			Clear();
		}

		/// <summary>
		/// The cast is valid only because the base constructor was given the size of this same
		/// struct.
		/// </summary>
		private RandomizedDtQueryFilter* GetNative()
		{
			return (RandomizedDtQueryFilter*)GetPointer();
		}

		public void Clear()
		{
			RandomizedDtQueryFilterWrapper.rcqfClear(GetNative());
		}

		public float MinRandomizationFactor
		{
			get { return RandomizedDtQueryFilterWrapper.rcqfGetMinRandomizationFactor(GetNative()); }
			set { RandomizedDtQueryFilterWrapper.rcqfSetMinRandomizationFactor(GetNative(), value); }
		}

		public float MaxRandomizationFactor
		{
			get { return RandomizedDtQueryFilterWrapper.rcqfGetMaxRandomizationFactor(GetNative()); }
			set { RandomizedDtQueryFilterWrapper.rcqfSetMaxRandomizationFactor(GetNative(), value); }
		}

		public void SetRandomizationFactors(float minCost, float maxCost)
		{
			RandomizedDtQueryFilterWrapper.rcqfSetRandomizationFactors(GetNative(), minCost, maxCost);
		}
	}
}
