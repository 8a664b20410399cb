/*
 * Exposes parsed bitmap-font data: texture name, glyphs by code, kerning pairs, baseline and line
 * height.
 */
using System.Collections.Generic;
using Evtero.Graphics;


namespace Evtero.Content
{
    public interface IGlyphMapProvider
    {
		string TextureName { get; }
		Dictionary<int, Glyph> Glyphs { get; }
		Dictionary<uint,int> Kernings { get; }
		int Base { get; }
		int LineHeight { get; }
    }
}
