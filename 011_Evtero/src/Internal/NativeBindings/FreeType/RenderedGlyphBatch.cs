/*
 * Wraps a native glyph batch, meaning one pixel buffer with its rows, width and pitch, together
 * with the managed array of per-glyph descriptions filled during rendering. It exposes both
 * through IRenderedGlyphBatch.
 */
using System;
using Evtero.Graphics;
using Evtero.Internal.NativeBindings.FreeType;

namespace Evtero.Internal.NativeBindings.FreeType
{
	struct RenderedGlyphBatch : IRenderedGlyphBatch
	{
		internal FT_EX_GlyphDescription[] _glyphs;
		internal FT_EX_GlyphBatch _glyphBatch;
		public RenderedGlyphBatch (FT_EX_GlyphBatch glyphBatch, FT_EX_GlyphDescription[] glyphs)
		{
			_glyphBatch = glyphBatch;
			_glyphs = glyphs;
		}

		public int Rows {
			get { return _glyphBatch.rows; }
		}

		public int Width {
			get { return _glyphBatch.width; }
		}

		public int Pitch {
			get { return _glyphBatch.pitch; }
		}

		public IntPtr Buffer {
			get { return _glyphBatch.buffer; }
		}

		public int GlyphCount {
			// Equals the number of characters requested, since the description array is sized from
			// the character set.
			get { return _glyphs.Length; }
		}

		public IGlyphDescription GetGlyphDescription (int index)
		{
			return _glyphs [index];
		}
	}
}
