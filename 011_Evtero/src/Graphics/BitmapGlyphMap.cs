using System.Collections.Generic;
using Evtero.Content;

namespace Evtero.Graphics
{
	/// <summary>
	/// A bitmap font: every glyph is a frame cut from one texture, as a BMFont description gives
	/// them. The map holds a reference to its texture and gives it back when disposed.
	/// </summary>
	public class BitmapGlyphMap : AbstractGlyphMap
	{
		private readonly Texture2D _texture;
		private readonly Dictionary<int, Glyph> _glyphs;
		private readonly Dictionary<uint, int> _kernings;
		private readonly int _lineHeight;
		private readonly int _baseOffset;

		public BitmapGlyphMap(IGraphicsDevice device, IGlyphMapProvider provider, Texture2D texture) : base(device)
		{
			_texture = texture;
			_glyphs = provider.Glyphs;
			_kernings = provider.Kernings;
			_lineHeight = provider.LineHeight;
			_baseOffset = provider.Base;
			_texture.AddReference();
		}

		public override Texture2D Texture
		{
			get { return _texture; }
		}

		public override int LineHeight
		{
			get { return _lineHeight; }
		}

		public override int BaseOffset
		{
			get { return _baseOffset; }
		}

		/// <summary>
		/// Null for a character the font lacks.
		/// </summary>
		public override Glyph this[char index]
		{
			get
			{
				Glyph glyph;
				_glyphs.TryGetValue(index, out glyph);
				return glyph;
			}
		}

		public override Glyph[] WarmUp(string text)
		{
			var glyphs = new Glyph[text.Length];
			for (int i = 0; i < text.Length; i++)
				glyphs[i] = this[text[i]];
			return glyphs;
		}

		public override bool ContainsGlyphs(string text)
		{
			for (int i = 0; i < text.Length; i++)
			{
				if (!_glyphs.ContainsKey(text[i]))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Kerning pairs are keyed by the first character in the high 16 bits and the second in
		/// the low ones.
		/// </summary>
		public override int GetKerningValue(int first, int second)
		{
			int amount;
			_kernings.TryGetValue(((uint)first << 16) | (uint)(second & 0xFFFF), out amount);
			return amount;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_texture.Release();
			base.Dispose(disposing);
		}
	}
}
