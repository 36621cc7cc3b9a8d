/*
 * Holds a static per-polygon vertex limit, initially six.
 */
using System;

namespace Lorreria.RecastManaged.Detour
{
    public class Detour
    {
        public Detour()
        {
        }

        public static Int32 MaxVertsPerPolygon = 6;
    }
}
