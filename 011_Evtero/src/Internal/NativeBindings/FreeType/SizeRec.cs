using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// FT_SizeRec: the size a face is set to, with its metrics.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SizeRec
    {
        internal IntPtr face;
        internal IntPtr generic_data;
        internal IntPtr generic_finalizer;
        internal SizeMetrics metrics;
        internal IntPtr @internal;
    }
}
