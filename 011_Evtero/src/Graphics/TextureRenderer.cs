namespace Evtero.Graphics
{
    /// <summary>
    /// Draws the SourceFrame of a texture stretched over a size; a zero size draws it at its own
    /// size, and no texture draws nothing.
    /// </summary>
    public class TextureRenderer
    {
        public Texture2D Texture { get; set; }

        public Rectangle SourceFrame { get; set; }

        public bool Draw(Vector2D position, Vector2D origin, Matrix2D transform, Color color, Size size,
            ISpriteBatchDrawer spriteBatch)
        {
            if (Texture == null)
                return false;
            Rectangle source = SourceFrame;
            if (source.Width == 0 || source.Height == 0)
                source = new Rectangle(0, 0, Texture.Width, Texture.Height);
            float width = size.IsZero ? source.Width : size.Width;
            float height = size.IsZero ? source.Height : size.Height;
            return spriteBatch.Draw(Texture, new RectangleF(position.X, position.Y, width, height), source, origin,
                transform, color);
        }
    }
}
