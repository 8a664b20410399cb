/*
 * Native bitmap glyph: base record, left and top offsets, and the bitmap, in native layout order.
 */
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.FreeType
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct BitmapGlyphRec
    {
        internal GlyphRec root;
        internal int left;
        internal int top;
        internal BitmapRec bitmap;
    }
}
