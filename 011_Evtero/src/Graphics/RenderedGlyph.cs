using System;

namespace Evtero.Graphics
{
    /// <summary>
    /// One glyph rendered by a TTF font: 8-bit coverage rows of BitmapSize.Width bytes (the
    /// glyph's own pixels are GlyphSize), placed GlyphOffset from the top left of the line, with
    /// the pen moving on by GlyphDimension. The buffer belongs to the font and is valid until it
    /// renders the next glyph.
    /// </summary>
    public class RenderedGlyph
    {
        public IntPtr BitmapBuffer { get; set; }

        public Size BitmapSize { get; set; }

        public Size GlyphSize { get; set; }

        public Point GlyphOffset { get; set; }

        public Size GlyphDimension { get; set; }
    }
}
