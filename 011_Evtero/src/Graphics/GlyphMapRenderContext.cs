/*
 * Holds text layout settings and a reference-counted glyph map, and raises Changed whenever a
 * setting is assigned or the map reports a change. GetTextGlyphs asks the map to warm up a string
 * and sums per-glyph widths into a one-line size. GetRenderParameters bundles that result with the
 * current settings. Dispose releases the map once.
 */
using System;

namespace Evtero.Graphics
{
	public sealed class GlyphMapRenderContext : IDisposable
	{
		public event Action Changed = () => { };

		WeakEventHandler<AbstractGlyphMap, GlyphMapRenderContext> _glyphMapChangedHandler;
		bool _isDisposed;

		internal AbstractGlyphMap _glyphMap;
		internal int _lineSpacing;
		internal int _letterSpacing;
		internal bool _useKerning;
		internal bool _useAdvance;

		public GlyphMapRenderContext()
		{
			_lineSpacing = 0;
			_letterSpacing = 0;
			_useKerning = false;
			_useAdvance = true;
		}

		public AbstractGlyphMap GlyphMap
		{
			get { return _glyphMap; }
			set
			{
				// Without this check, reassigning the same map would release and re-add its
				// reference and subscribe again.
				if (_glyphMap != value) {
					if (_glyphMap != null) {
						_glyphMap.Changed -= _glyphMapChangedHandler;
						// Unsubscribing and releasing here balance the subscription and
						// AddReference made when this map was assigned.
						_glyphMap.Release();
					}
					_glyphMap = value;
					if (_glyphMap != null) {
						_glyphMapChangedHandler = WeakEventHandler.Make<AbstractGlyphMap, GlyphMapRenderContext>(
							_glyphMap, this, (c) => c.OnChanged(), (s, e) => s.Changed -= e);
						_glyphMap.Changed += _glyphMapChangedHandler;
						_glyphMap.AddReference();
					}
					OnChanged();
				}
			}
		}

		public int LineSpacing
		{
			get { return _lineSpacing; }
			set { _lineSpacing = value;
				OnChanged();
			}
		}

		public int LetterSpacing
		{
			get { return _letterSpacing; }
			set { _letterSpacing = value;
				OnChanged(); }
		}

		public bool UseKerning
		{
			get { return _useKerning; }
			set { _useKerning = value;
				OnChanged();
			}
		}

		public bool UseAdvance
		{
			get { return _useAdvance; }
			set { _useAdvance = value;
				OnChanged();
			}
		}

		void OnChanged()
		{
			Changed();
		}

		public TextRenderParameters GetRenderParameters(string text)
		{
			return new TextRenderParameters {
				ApplyAdvance = _useAdvance,
				ApplyKerning = _useKerning,
				LetterSpacing = _letterSpacing,
				GlyphMap = _glyphMap,
				TextGlyphs = GetTextGlyphs(text),
			};
		}

		public TextGlyphs GetTextGlyphs(string text)
		{
			TextGlyphs textGlyphs = new TextGlyphs();
			if (!String.IsNullOrEmpty(text) && _glyphMap != null) {
				Glyph[] glyphArray = _glyphMap.WarmUp(text);
				int length = 0;

				Glyph previousGlyph = null;
				for (var i = 0; i < glyphArray.Length; i++) {
					Glyph glyph = glyphArray[i];
					if (glyph != null) {
						// Kerning applies only between two consecutive non-null glyphs, because a
						// null entry still becomes previousGlyph.
						if (previousGlyph != null && _useKerning) {
							length += _glyphMap.GetKerningValue(previousGlyph._id, glyph._id);
						}
						if (_useAdvance) {
							length += glyph._frame.width;
						}
						// Spacing follows every non-null glyph, the last included: widths 5 and 7
						// with spacing 2, advance on and kerning off give 16.
						length += _letterSpacing;
					}
					previousGlyph = glyph;
				}

				textGlyphs.Size.Width = length;
				textGlyphs.Size.Height = _glyphMap.LineHeight;
				textGlyphs.GlyphArray = glyphArray;
			}
			else {
				// Null or empty text, or no map, yields an empty array with the default size.
				textGlyphs.GlyphArray = new Glyph[] {};
			}
			return textGlyphs;

		}

		public void Dispose()
		{
			// The flag makes repeated Dispose calls do nothing. Assigning null goes through the
			// setter, so the map is released and Changed fires.
			if (!_isDisposed) {
				_isDisposed = true;
				GlyphMap = null;
			}
		}
	}
}
