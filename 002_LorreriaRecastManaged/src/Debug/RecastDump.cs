using Lorreria.Tools.Math;
using Lorreria.RecastManaged.Recast;

namespace Lorreria.RecastManaged.Debug
{
    /// <summary>
    /// Static methods to dump recast structures for debugging purposes.
    /// </summary>
    public class RecastDump
    {
        /// <summary>
        /// Writes a <c>CompactHeightfield</c> to a file for debugging purposes.
        /// </summary>
        /// <param name="chf">The <c>CompactHeightfield</c>.</param>
        /// <param name="filePath">The file path to write to.</param>
        public static bool DumpCompactHeightfield(CompactHeightfield chf, string filePath) {
            return false;
        }
    }
}
