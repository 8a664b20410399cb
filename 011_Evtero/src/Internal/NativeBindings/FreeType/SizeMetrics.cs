using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// FT_Size_Metrics; ascender, descender, height and max_advance are 26.6 fixed point.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SizeMetrics
    {
        internal ushort x_ppem;
        internal ushort y_ppem;
        internal IntPtr x_scale;
        internal IntPtr y_scale;
        internal IntPtr ascender;
        internal IntPtr descender;
        internal IntPtr height;
        internal IntPtr max_advance;
    }
}
