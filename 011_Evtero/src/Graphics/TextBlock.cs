/*
 * Splits a text into tokens and, on demand, lays them out into lines that fit a bounding size,
 * caching the per-line render parameters. Each setter that affects layout only flags the block
 * invalid, and GetTextLines rebuilds on its next call, so several changes cost one rebuild. The
 * block also subscribes to the shared GlyphMapRenderContext, so glyph setting changes flag a
 * rebuild too.
 */
using System;
using System.Collections.Generic;

namespace Evtero.Graphics
{
    public class TextBlock
    {
        private readonly TextUtils.StringTokenizer     _tokenizer;
        /// <summary>
        /// The same list is returned to every caller; a rebuild clears and refills it in place.
        /// </summary>
        private readonly List<TextRenderParameters>    _lines;
        private readonly GlyphMapRenderContext         _context;

        private TextUtils.ITextFormater                _lineTextFormater;

        private string[] _tokens;
        private Size     _bounds;
        private bool     _invalid;

        internal bool    _verticalJustify;
        internal bool    _verticalClip;
        /// <summary>
        /// Extra gap added between lines under vertical justify; MultilineTextRenderer reads this
        /// field directly when spacing lines.
        /// </summary>
        internal float   _verticalJustifyOffset;

        public TextBlock(TextUtils.ITextFormater lineTextFormater, TextUtils.StringTokenizer tokenizer, GlyphMapRenderContext context) : this(lineTextFormater, tokenizer, context, string.Empty) { }
        internal string  _text = string.Empty;
        public TextBlock(TextUtils.ITextFormater lineTextFormater, 
                TextUtils.StringTokenizer tokenizer, 
                GlyphMapRenderContext context, 
                string text)
        {
            _tokenizer         = tokenizer;
            _lines             = new List<TextRenderParameters>();
            _lineTextFormater  = lineTextFormater;
            _text              = text;
            // Text is tokenized here and again only when it changes, not on each layout.
            _tokens            = _tokenizer.Tokenize(_text);
            _context           = context;

            // Lets the context's Changed event mark this block invalid; the last lambda is how the
            // handler is removed from Changed.
            var weakCallback = WeakEventHandler.Make(_context, this, c => c.Invalidate(), (s, e) => s.Changed -= e);
            _context.Changed += weakCallback;

            Invalidate();
        }

        public TextUtils.ITextFormater LineTextFormater
        {
            get { return _lineTextFormater; }
            set
            {
                // Always invalidates, even when the same formatter is assigned again.
                _lineTextFormater = value;
                Invalidate();
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (!string.Equals(_text, value))
                {
                    _text = value;
                    _tokens = _tokenizer.Tokenize(_text);
                    Invalidate();
                }
            }
        }

        public Size Bounds
        {
            get { return _bounds; }
            set
            {
                if (! _bounds.Equals(value))
                {
                    _bounds = value;
                    Invalidate();
                }
            }
        }

        public bool VerticalJustify
        {
            get { return _verticalJustify; }
            set
            {
                if (_verticalJustify != value)
                {
                    _verticalJustify = value;
                    Invalidate();
                }
            }
        }

        public bool VerticalClip
        {
            get { return _verticalClip; }
            set
            {
                if (_verticalClip != value)
                {
                    _verticalClip = value;
                    Invalidate();
                }
            }
        }

        public List<TextRenderParameters> GetTextLines()
        {
            // With zero bounds nothing is laid out: the previous lines are returned and the block
            // stays invalid until non-zero bounds are set.
            if (_invalid && !_bounds.IsZero)
            {
                _lines.Clear();

                var list = _lineTextFormater.FormatLines(_tokens, _context, _bounds, _verticalClip);

                var count       = list.Count;
                // Stacked height of all lines. For example, 3 lines of height 20 with spacing 4
                // give 60 + 8 = 68. With no lines this drops below zero, but then no line uses it.
                var lineHeight  = _context._glyphMap.LineHeight*count + _context._lineSpacing*(count - 1);

                _verticalJustifyOffset = 0.0f;

                if (_verticalJustify)
                {
                    if (count > 1)
                    {
                        // Spreads the leftover height over the gaps between lines. For example,
                        // Bounds.Height 100 with the 68 above gives (100 - 68) / 2 = 16 extra per
                        // gap; a single line gets no offset.
                        _verticalJustifyOffset = (float)(_bounds.Height - lineHeight) / (count - 1);
                    }
                    else
                    {
                        _verticalJustifyOffset = 0.0f;
                    }

                    lineHeight = _bounds.Height;
                }

                for (var i = 0; i < list.Count; i++)
                {
                    var textGlyphs = list[i];
                    // Each line is given the height of the whole block, not the height of one
                    // line.
                    textGlyphs.Size.Height = lineHeight;

                    // Glyph settings are copied from the context at rebuild time, which is why
                    // context changes must invalidate the block.
                    var item = new TextRenderParameters
                    {
                        ApplyAdvance = _context._useAdvance,
                        ApplyKerning = _context._useKerning,
                        GlyphMap     = _context._glyphMap,
                        TextGlyphs   = textGlyphs,
                        LetterSpacing= _context._letterSpacing
                    };

                    _lines.Add(item);
                }

                _invalid = false;
            }

            return _lines;
        }

        private void Invalidate()
        {
            _invalid = true;
        }
    }
}
