/*
 * Holds the glyphs of a laid-out text together with its total size.
 */
namespace Evtero.Graphics
{
    public struct TextGlyphs
    {
        public Glyph[] GlyphArray;
        public Size Size;
    }
}
