using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// FT_GlyphSlotRec up to bitmap_top, field for field; the metrics are spelled out in place.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct GlyphSlotRec
    {
        internal IntPtr library;
        internal IntPtr face;
        internal IntPtr next;
        internal uint glyph_index;
        internal IntPtr generic_data;
        internal IntPtr generic_finalizer;
        internal IntPtr metrics_width;
        internal IntPtr metrics_height;
        internal IntPtr metrics_horiBearingX;
        internal IntPtr metrics_horiBearingY;
        internal IntPtr metrics_horiAdvance;
        internal IntPtr metrics_vertBearingX;
        internal IntPtr metrics_vertBearingY;
        internal IntPtr metrics_vertAdvance;
        internal IntPtr linearHoriAdvance;
        internal IntPtr linearVertAdvance;
        /// <summary>
        /// How far the pen moves, 26.6 fixed point.
        /// </summary>
        internal Vector advance;
        internal uint format;
        internal BitmapRec bitmap;
        /// <summary>
        /// From the pen to the bitmap's left edge, and up from the baseline to its top row.
        /// </summary>
        internal int bitmap_left;
        internal int bitmap_top;
    }
}
