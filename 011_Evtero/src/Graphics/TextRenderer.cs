using System;

namespace Evtero.Graphics
{
    /// <summary>
    /// Draws laid-out glyphs into a box of the given size: the text is scaled as DimensionSource
    /// says, aligned in the box, and placed like a sprite, position + transform * (point -
    /// origin). With Clip on, glyphs that do not fit the box's width are left out.
    /// </summary>
    public class TextRenderer
    {
        public bool Clip { get; set; }

        public Direction Direction { get; set; }

        /// <summary>
        /// Frame draws the text at its own size; Size stretches it to the box; ProportionalSize
        /// scales it evenly to fit the box.
        /// </summary>
        public DimensionSource DimensionSource { get; set; }

        public DimensionSourceScale DimensionSourceScale { get; set; }

        public VAlignment VerticalAlignment { get; set; }

        public HAlignment HorizontalAlignment { get; set; }

        /// <summary>
        /// angle in radians.
        /// </summary>
        public bool Draw(TextRenderParameters parameters, Vector2D position, Vector2D origin, float angle,
            Vector2D scale, Color color, Size size, ISpriteBatchDrawer spriteBatch)
        {
            return Draw(parameters, position, origin, Matrix2D.CreateTransform(scale, angle, Vector2D.Zero),
                color, size, spriteBatch);
        }

        /// <summary>
        /// Returns whether any glyph was drawn.
        /// </summary>
        public bool Draw(TextRenderParameters parameters, Vector2D position, Vector2D origin, Matrix2D transform,
            Color color, Size size, ISpriteBatchDrawer spriteBatch)
        {
            AbstractGlyphMap glyphMap = parameters.GlyphMap;
            Glyph[] glyphs = parameters.TextGlyphs.GlyphArray;
            if (glyphMap == null || glyphMap.Texture == null || glyphs == null || glyphs.Length == 0)
                return false;

            Size textSize = parameters.TextGlyphs.Size;
            float scaleX = 1f, scaleY = 1f;
            if (DimensionSource != DimensionSource.Frame && textSize.Width > 0 && textSize.Height > 0)
            {
                scaleX = Scaled(size.Width / (float)textSize.Width);
                scaleY = Scaled(size.Height / (float)textSize.Height);
                if (DimensionSource == DimensionSource.ProportionalSize)
                    scaleX = scaleY = Math.Min(scaleX, scaleY);
            }

            float width = textSize.Width * scaleX;
            float height = textSize.Height * scaleY;
            float left = 0f, top = 0f;
            switch (HorizontalAlignment)
            {
                case HAlignment.Center: left = (size.Width - width) / 2f; break;
                case HAlignment.Right: left = size.Width - width; break;
            }
            switch (VerticalAlignment)
            {
                case VAlignment.Center: top = (size.Height - height) / 2f; break;
                case VAlignment.Bottom: top = size.Height - height; break;
            }

            bool drawn = false;
            int pen = 0;
            Glyph previous = null;
            for (int i = 0; i < glyphs.Length; i++)
            {
                Glyph glyph = glyphs[i];
                if (glyph != null)
                {
                    // The same steps as GlyphMapRenderContext measures the text with.
                    if (previous != null && parameters.ApplyKerning)
                        pen += glyphMap.GetKerningValue(previous._id, glyph._id);
                    SpriteFrame frame = glyph._frame;
                    int x = Direction == Direction.RightToLeft
                        ? textSize.Width - pen - frame.width + frame.offset.X
                        : pen + frame.offset.X;
                    float glyphLeft = left + x * scaleX;
                    float glyphTop = top + frame.offset.Y * scaleY;
                    float glyphWidth = frame.sourceRectangle.Width * scaleX;
                    float glyphHeight = frame.sourceRectangle.Height * scaleY;

                    if (!Clip || (glyphLeft >= 0f && glyphLeft + glyphWidth <= size.Width))
                    {
                        drawn |= spriteBatch.Draw(glyphMap.Texture,
                            new RectangleF(position.X, position.Y, glyphWidth, glyphHeight), frame.sourceRectangle,
                            new Vector2D(origin.X - glyphLeft, origin.Y - glyphTop), transform, color);
                    }

                    if (parameters.ApplyAdvance)
                        pen += frame.width;
                    pen += parameters.LetterSpacing;
                }
                previous = glyph;
            }
            return drawn;
        }

        private float Scaled(float scale)
        {
            switch (DimensionSourceScale)
            {
                case DimensionSourceScale.DownOnly: return Math.Min(scale, 1f);
                case DimensionSourceScale.UpOnly: return Math.Max(scale, 1f);
                default: return scale;
            }
        }
    }
}
