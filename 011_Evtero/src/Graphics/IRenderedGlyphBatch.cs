/*
 * Rendered glyph block: the shared bitmap's rows, width, pitch and pixel pointer, plus a
 * description of each glyph by index.
 */
using System;


namespace Evtero.Graphics
{
    public interface IRenderedGlyphBatch
    {
        int Rows { get; }
        int Width { get; }
        int Pitch { get; }
        IntPtr Buffer { get; }
        int GlyphCount { get; }
        IGlyphDescription GetGlyphDescription(int index);        
    }
}
