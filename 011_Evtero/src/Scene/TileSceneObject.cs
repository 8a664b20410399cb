using Evtero.Content;
using Evtero.Graphics;

namespace Evtero.Scene
{
    /// <summary>
    /// Scene node that fills its size with copies of a sprite frame, laid from the side the
    /// alignments name (left and top by default); the copies at the far sides are cut.
    /// </summary>
    public class TileSceneObject : SpriteSceneObject
    {
        private static readonly PropertyMap propertyMap = CreatePropertyMap<TileSceneObject>();

        public TileSceneObject()
        {
        }

        public TileSceneObject(Game game, IContentManager manager)
            : base(game, manager)
        {
        }

        public HAlignment HorizontalAlignment { get; set; }

        public VAlignment VerticalAlignment { get; set; }

        protected override PropertyMap GetPropertyMap()
        {
            return propertyMap;
        }

        protected override void RegisterProperties(PropertyMap map)
        {
            map.Register<TileSceneObject, HAlignment>("HorizontalAlignment", (o, v) => o.HorizontalAlignment = v, o => o.HorizontalAlignment, HAlignment.None);
            map.Register<TileSceneObject, VAlignment>("VerticalAlignment", (o, v) => o.VerticalAlignment = v, o => o.VerticalAlignment, VAlignment.None);
            base.RegisterProperties(map);
        }

        protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            var sheet = Sprite.SpriteFrameSheet;
            var frames = sheet != null ? sheet.GetFrames() : null;
            if (frames == null || Sprite.Frame < 0 || Sprite.Frame >= frames.Length)
                return false;

            Rectangle src = frames[Sprite.Frame].sourceRectangle;
            Size size = renderParams.size;
            if (src.Width <= 0 || src.Height <= 0)
                return false;

            int startX = Start(size.Width, src.Width, HorizontalAlignment == HAlignment.Right, HorizontalAlignment == HAlignment.Center);
            int startY = Start(size.Height, src.Height, VerticalAlignment == VAlignment.Bottom, VerticalAlignment == VAlignment.Center);
            bool drawn = false;
            for (int y = startY; y < size.Height; y += src.Height)
            {
                int top = System.Math.Max(y, 0);
                int bottom = System.Math.Min(y + src.Height, size.Height);
                for (int x = startX; x < size.Width; x += src.Width)
                {
                    int left = System.Math.Max(x, 0);
                    int right = System.Math.Min(x + src.Width, size.Width);
                    var part = new Rectangle(src.X + left - x, src.Y + top - y, right - left, bottom - top);
                    drawn |= manager.Draw(sheet.Texture,
                        new RectangleF(renderParams.worldPosition.X, renderParams.worldPosition.Y, part.Width, part.Height), part,
                        renderParams.origin - new Vector2D(left, top), renderParams.worldTransform, renderParams.worldColor);
                }
            }
            return drawn;
        }

        /// <summary>
        /// Where the first copy starts so that the copies end at the far side, or are centred.
        /// </summary>
        private static int Start(int length, int tile, bool far, bool centre)
        {
            int count = (length + tile - 1) / tile;
            if (far)
                return length - count * tile;
            if (centre)
                return (length - count * tile) / 2;
            return 0;
        }
    }
}
