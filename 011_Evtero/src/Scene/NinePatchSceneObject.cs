using Evtero.Content;
using Evtero.Graphics;

namespace Evtero.Scene
{
    /// <summary>
    /// Scene node that stretches a sprite frame over its size as a nine-patch: the frame is cut in
    /// thirds each way; the corners keep their size, the edges stretch along the edge and the
    /// middle both ways.
    /// </summary>
    public class NinePatchSceneObject : SpriteSceneObject
    {
        public NinePatchSceneObject()
        {
        }

        public NinePatchSceneObject(Game game, IContentManager manager)
            : base(game, manager)
        {
        }

        protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            var sheet = Sprite.SpriteFrameSheet;
            var frames = sheet != null ? sheet.GetFrames() : null;
            if (frames == null || Sprite.Frame < 0 || Sprite.Frame >= frames.Length)
                return false;

            Rectangle src = frames[Sprite.Frame].sourceRectangle;
            Size size = renderParams.size;
            int[] srcX = { src.X, src.X + src.Width / 3, src.Right - src.Width / 3, src.Right };
            int[] srcY = { src.Y, src.Y + src.Height / 3, src.Bottom - src.Height / 3, src.Bottom };
            float[] dstX = { 0f, src.Width / 3, size.Width - src.Width / 3, size.Width };
            float[] dstY = { 0f, src.Height / 3, size.Height - src.Height / 3, size.Height };

            bool drawn = false;
            for (int row = 0; row < 3; row++)
            {
                for (int column = 0; column < 3; column++)
                {
                    var part = new Rectangle(srcX[column], srcY[row], srcX[column + 1] - srcX[column], srcY[row + 1] - srcY[row]);
                    float width = dstX[column + 1] - dstX[column];
                    float height = dstY[row + 1] - dstY[row];
                    if (part.Width <= 0 || part.Height <= 0 || width <= 0f || height <= 0f)
                        continue;
                    drawn |= manager.Draw(sheet.Texture,
                        new RectangleF(renderParams.worldPosition.X, renderParams.worldPosition.Y, width, height), part,
                        renderParams.origin - new Vector2D(dstX[column], dstY[row]), renderParams.worldTransform,
                        renderParams.worldColor);
                }
            }
            return drawn;
        }
    }
}
