/*
 * Describes one glyph in a rendered batch: its character index, its pixel position inside the
 * shared bitmap, and the offsets and sizes used to place it.
 */
namespace Evtero.Graphics
{
    public interface IGlyphDescription
    {
        int CharIndex { get; set; }
        int OffsetInBitmapX { get; set; }
        int OffsetInBitmapY { get; set; }
        int GlyphOffsetX { get; set; }
        int GlyphOffsetY { get; set; }
        int GlyphSizeWidth { get; set; }
        int GlyphSizeHeight { get; set; }
        int GlyphDimensionWidth { get; set; }
        int GlyphDimensionHeight { get; set; }
    }
}
