using System.Runtime.InteropServices;
using Evtero.Graphics;

namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// Where one glyph of a batch is in the batch's bitmap and how it is placed; plain ints, so
    /// an array of them can be written through a pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct FT_EX_GlyphDescription : IGlyphDescription
    {
        public int CharIndex { get; set; }
        public int OffsetInBitmapX { get; set; }
        public int OffsetInBitmapY { get; set; }
        public int GlyphOffsetX { get; set; }
        public int GlyphOffsetY { get; set; }
        public int GlyphSizeWidth { get; set; }
        public int GlyphSizeHeight { get; set; }
        public int GlyphDimensionWidth { get; set; }
        public int GlyphDimensionHeight { get; set; }
    }
}
