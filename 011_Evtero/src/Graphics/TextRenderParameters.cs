/*
 * Text rendering inputs: glyphs and size, glyph map, letter spacing, and switches for kerning and
 * advance.
 */
using System;


namespace Evtero.Graphics
{
    public struct TextRenderParameters
    {
        public TextGlyphs TextGlyphs;
        public AbstractGlyphMap GlyphMap;
        public Int32 LetterSpacing;
        public bool ApplyKerning;
        public bool ApplyAdvance;
    }
}
