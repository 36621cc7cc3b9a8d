using System.Collections.Generic;
using Lorreria.Tools.Math;
using Lorreria.RecastManaged.Detour;

namespace Lorreria.RecastManaged.Debug
{
    public class DetourDebug
    {
        /// <summary>
        /// Rounds up to the next power of two, and returns a power of two unchanged. For example, 5
        /// becomes 8 and 8 stays 8. An input of 0 wraps around and returns 0.
        /// </summary>
        private uint nextPow2(uint v)
        {
            v = v - 1u;
            v = v | v >> 1;
            v = v | v >> 2;
            v = v | v >> 4;
            v = v | v >> 8;
            v = v | v >> 16;
            return v + 1u;
        }

        public List<byte> FloodFill(NavMesh mesh, Vector3[] startPoints)
        {
            return null;
        }
    }
}
