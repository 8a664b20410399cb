/*
 * Draws a block of text as a stack of wrapped lines. The caller's GlyphMapRenderContext holds the
 * glyph settings. A TextBlock, built with a wrap formatter and a tokenizer, turns Text and Bounds
 * into cached per-line render parameters, and one TextRenderer draws those lines in turn. The
 * properties only forward values: glyph map, kerning, advance and spacing go to the context;
 * horizontal clipping, direction and alignment go to the renderer; text, bounds and vertical
 * justify or clip go to the block.
 */
namespace Evtero.Graphics
{
    public class MultilineTextRenderer
    {
        private readonly TextRenderer     _textRenderer;
        /// <summary>
        /// Supplied by the caller and handed on to the TextBlock, which marks its layout invalid
        /// whenever this context raises Changed.
        /// </summary>
        private readonly GlyphMapRenderContext _glyphMapContext;

        private readonly TextBlock _textBlock;

        public MultilineTextRenderer(GlyphMapRenderContext context)
        {
            _glyphMapContext = context;
            _textRenderer = new TextRenderer();
            _textBlock = new TextBlock(new TextUtils.WrapTextFormater(), new TextUtils.StringTokenizer(), _glyphMapContext);
        }

        public bool UseKerning
        {
            get { return _glyphMapContext._useKerning; }
            set { _glyphMapContext.UseKerning = value; }
        }

        public bool UseAdvance
        {
            get { return _glyphMapContext._useAdvance; }
            set { _glyphMapContext.UseAdvance = value; }
        }

        public bool HorizontalClip
        {
            get { return _textRenderer.Clip; }
            set { _textRenderer.Clip = value; }
        }

        /// <summary>
        /// Unlike HorizontalClip, which the renderer applies per line, this flag is passed to the
        /// line formatter when the block's lines are rebuilt.
        /// </summary>
        public bool VerticalClip
        {
            get { return _textBlock._verticalClip; }
            set { _textBlock.VerticalClip = value; }
        }

        public Direction Direction
        {
            get { return _textRenderer.Direction; }
            set { _textRenderer.Direction = value; }
        }

        public DimensionSource DimensionSource
        {
            get { return _textRenderer.DimensionSource; }
            set { _textRenderer.DimensionSource = value; }
        }

        public DimensionSourceScale DimensionSourceScale
        {
            get { return _textRenderer.DimensionSourceScale; }
            set { _textRenderer.DimensionSourceScale = value; }
        }

        public VAlignment VerticalAlignment
        {
            get { return _textRenderer.VerticalAlignment; }
            set { _textRenderer.VerticalAlignment = value; }
        }

        public HAlignment HorizontalAlignment
        {
            get { return _textRenderer.HorizontalAlignment; }
            set { _textRenderer.HorizontalAlignment = value; }
        }

        public AbstractGlyphMap GlyphMap
        {
            get { return _glyphMapContext._glyphMap; }
            set { _glyphMapContext.GlyphMap = value; }
        }

        public int LetterSpacing
        {
            get { return _glyphMapContext._letterSpacing; }
            set { _glyphMapContext.LetterSpacing = value; }
        }

        public int LineSpacing
        {
            get { return _glyphMapContext._lineSpacing; }
            set { _glyphMapContext.LineSpacing = value; }
        }

        public bool VerticalJustify
        {
            get { return _textBlock._verticalJustify; }
            set { _textBlock.VerticalJustify = value; }
        }

        public string Text
        {
            get { return _textBlock._text; }
            set { _textBlock.Text = value; }
        }

        public Size Bounds
        {
            get { return _textBlock.Bounds; }
            set { _textBlock.Bounds = value; }
        }

        public bool Draw(Vector2D position, Vector2D origin, Matrix2D transform, Color color, Size size, ISpriteBatchDrawer spriteBatch)
        {
            var redraw = false;

            // Nothing is drawn and false is returned when there is no glyph map or the text is
            // null or empty.
            if (_glyphMapContext._glyphMap != null &&
                !string.IsNullOrEmpty(_textBlock._text))
            {
                // This call must come before the offset is read on the next line, because a
                // rebuild recomputes _verticalJustifyOffset.
                var lines        = _textBlock.GetTextLines();
                // Distance between line origins. For example, LineHeight 20, LineSpacing 4 and a
                // justify offset of 0 give 24, so the third line is drawn with origin.Y lowered by
                // 48.
                var lineAdvance  = _glyphMapContext._glyphMap.LineHeight + _glyphMapContext.LineSpacing + _textBlock._verticalJustifyOffset;

                for (var i = 0; i < lines.Count; i++)
                {
                    // The result is true if any single line's draw returned true.
                    redraw |= _textRenderer.Draw(lines[i], position, origin, transform, color, size, spriteBatch);
                    origin.Y -= lineAdvance;
                }
            }

            return redraw;
        }
    }
}
