/*
 * Two native helpers: one frees a heightfield through Recast's mangled export, and one deletes
 * native memory through NativeMethods.FreeNative.
 */
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged.Recast
{
    internal static unsafe class RecastHelper
    {
        [DllImport(NativeMethods.RecastLibrary, EntryPoint = "_Z17rcFreeHeightFieldP13rcHeightfield")]
        internal static extern void rcFreeHeightField(Recast.rcHeightfield* hf);

        internal static void operator_Delete(void* p) => NativeMethods.FreeNative(p);
    }
}
