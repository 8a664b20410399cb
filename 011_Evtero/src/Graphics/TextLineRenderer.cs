/*
 * Draws a single line of text through one TextRenderer. A shared GlyphMapRenderContext supplies
 * the glyph settings, and a TextLine caches render parameters for the stored Text. Property
 * setters forward to the context, the renderer or the TextLine. The Draw overloads place text
 * either by angle and scale or by a Matrix2D, and each form works on either the stored text or
 * text passed per call.
 */
namespace Evtero.Graphics
{
    public class TextLineRenderer
    {
        private readonly TextLine          _textLine;
        private readonly TextRenderer      _textRenderer;
        private readonly GlyphMapRenderContext  _glyphMapContext;

        public TextLineRenderer(GlyphMapRenderContext context)
        {
            _glyphMapContext = context;
            // The TextLine starts with null text and subscribes to the same context, so glyph
            // setting changes refresh its cache.
            _textLine        = new TextLine(_glyphMapContext);
            _textRenderer    = new TextRenderer();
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

        public bool Clip
        {
            get { return _textRenderer.Clip; }
            set { _textRenderer.Clip = value; }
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

        /// <summary>
        /// Maps to the context's LetterSpacing.
        /// </summary>
        public int Spacing
        {
            get { return _glyphMapContext._letterSpacing; }
            set { _glyphMapContext.LetterSpacing = value; }
        }

        public string Text
        {
            get { return _textLine._text; }
            set { _textLine.Text = value; }
        }

        public Size TextSize
        {
            // Reading this may rebuild the cached parameters if the text or the context changed
            // since the last call.
            get { return _textLine.GetRenderParameters().TextGlyphs.Size; }
        }

        public bool Draw(string text, Vector2D position, Vector2D origin, float angle, Vector2D scale, Color color, Size size, ISpriteBatchDrawer spriteBatch)
        {
            // Builds parameters for the given text on every call, bypassing the TextLine cache and
            // leaving the stored Text unchanged.
            return _textRenderer.Draw(_glyphMapContext.GetRenderParameters(text), position, origin, angle, scale, color, size, spriteBatch);
        }

        public bool Draw(Vector2D position, Vector2D origin, float angle, Vector2D scale, Color color, Size size, ISpriteBatchDrawer spriteBatch)
        {
            // Uses the cached parameters of the stored Text, which are rebuilt only after a
            // change.
            return _textRenderer.Draw(_textLine.GetRenderParameters(), position, origin, angle, scale, color, size, spriteBatch);
        }

        public bool Draw(string text, Vector2D position, Vector2D origin, Matrix2D transform, Color color, Size size, ISpriteBatchDrawer spriteBatch)
        {
            // Matrix form of the per-call text overload; parameters are again built fresh each
            // time.
            return _textRenderer.Draw(_glyphMapContext.GetRenderParameters(text), position, origin, transform, color, size, spriteBatch);
        }

        public bool Draw(Vector2D position, Vector2D origin, Matrix2D transform, Color color, Size size, ISpriteBatchDrawer spriteBatch)
        {
            // Matrix form of the stored-text overload, sharing the same cache.
            return _textRenderer.Draw(_textLine.GetRenderParameters(), position, origin, transform, color, size, spriteBatch);
        }
    }
}
