namespace Evtero.Graphics
{
    /// <summary>
    /// Draws frame Frame of a sprite frame sheet. DimensionSource decides its size: the frame's
    /// own (Frame), the size given (Size), or the largest that fits the size given
    /// (ProportionalSize). A sprite with no sheet, or a frame the sheet lacks, draws nothing.
    /// </summary>
    public class Sprite : ISprite
    {
        public SpriteFrameSheet SpriteFrameSheet { get; set; }

        public int Frame { get; set; }

        public DimensionSource DimensionSource { get; set; }

        /// <summary>angle in radians.</summary>
        public bool Draw(Vector2D position, Vector2D origin, float angle, Vector2D scale,
            Color color, Size size, ISpriteBatchDrawer spriteBatch)
        {
            return Draw(position, origin, Matrix2D.CreateTransform(scale, angle, Vector2D.Zero), color, size, spriteBatch);
        }

        public bool Draw(Vector2D position, Vector2D origin, Matrix2D transform,
            Color color, Size size, ISpriteBatchDrawer spriteBatch)
        {
            SpriteFrameSheet sheet = SpriteFrameSheet;
            SpriteFrame[] frames = sheet != null ? sheet.GetFrames() : null;
            if (frames == null || Frame < 0 || Frame >= frames.Length)
                return false;

            SpriteFrame frame = frames[Frame];
            float scaleX = 1f, scaleY = 1f;
            if (DimensionSource != DimensionSource.Frame && frame.width > 0 && frame.height > 0)
            {
                scaleX = size.Width / (float)frame.width;
                scaleY = size.Height / (float)frame.height;
                if (DimensionSource == DimensionSource.ProportionalSize)
                    scaleX = scaleY = System.Math.Min(scaleX, scaleY);
            }

            // The trimmed source sits at its offset within the untrimmed frame.
            float left = frame.offset.X * scaleX;
            float top = frame.offset.Y * scaleY;
            return spriteBatch.Draw(sheet.Texture,
                new RectangleF(position.X, position.Y, frame.sourceRectangle.Width * scaleX, frame.sourceRectangle.Height * scaleY),
                frame.sourceRectangle, new Vector2D(origin.X - left, origin.Y - top), transform, color);
        }
    }
}
