namespace Evtero.Graphics
{
    /// <summary>
    /// Draws the SourceFrame of a texture. DimensionSource decides its size: the frame's own
    /// (Frame), stretched over the size given (Size, the default), or the largest that fits the
    /// size given (ProportionalSize); a zero size draws it at its own size, and no texture draws
    /// nothing.
    /// </summary>
    public class TextureRenderer
    {
        public TextureRenderer()
        {
            DimensionSource = DimensionSource.Size;
        }

        public Texture2D Texture { get; set; }

        public Rectangle SourceFrame { get; set; }

        public DimensionSource DimensionSource { get; set; }

        public bool Draw(Vector2D position, Vector2D origin, Matrix2D transform, Color color, Size size,
            ISpriteBatchDrawer spriteBatch)
        {
            if (Texture == null)
                return false;
            Rectangle source = SourceFrame;
            if (source.Width == 0 || source.Height == 0)
                source = new Rectangle(0, 0, Texture.Width, Texture.Height);
            float width = source.Width;
            float height = source.Height;
            if (DimensionSource != DimensionSource.Frame && !size.IsZero)
            {
                float scaleX = size.Width / width;
                float scaleY = size.Height / height;
                if (DimensionSource == DimensionSource.ProportionalSize)
                    scaleX = scaleY = System.Math.Min(scaleX, scaleY);
                width *= scaleX;
                height *= scaleY;
            }
            return spriteBatch.Draw(Texture, new RectangleF(position.X, position.Y, width, height), source, origin,
                transform, color);
        }
    }
}
