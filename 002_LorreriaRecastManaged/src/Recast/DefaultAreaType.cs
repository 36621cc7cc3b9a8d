using System;

namespace Lorreria.RecastManaged.Recast
{
    /// <summary>
    /// These are just sample areas to use consistent values across the samples.
    /// The use should specify these base on his needs.
    /// </summary>
    [Flags]
    public enum DefaultAreaType : byte
    {
        /// <summary>
        /// Zero marks an unwalkable span, and 63 is the largest area id a span can hold.
        /// </summary>
        RC_NULL_AREA = 0,
        RC_WALKABLE_AREA = 63
    }
}
