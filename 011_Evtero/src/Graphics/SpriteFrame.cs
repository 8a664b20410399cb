namespace Evtero.Graphics
{
    /// <summary>
    /// One frame cut from a texture: sourceRectangle is where its pixels are in the texture,
    /// offset where they sit inside the frame, and width and height the size of the whole frame
    /// (for a glyph, width is how far the pen moves on).
    /// </summary>
    public struct SpriteFrame
    {
        public Rectangle sourceRectangle;
        public Point offset;
        public int width;
        public int height;

        public SpriteFrame(Rectangle sourceRectangle, Point offset, int width, int height)
        {
            this.sourceRectangle = sourceRectangle;
            this.offset = offset;
            this.width = width;
            this.height = height;
        }
    }
}
