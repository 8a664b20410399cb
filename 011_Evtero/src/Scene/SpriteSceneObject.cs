using System.Threading.Tasks;
using Evtero.Content;
using Evtero.Graphics;

namespace Evtero.Scene
{
    /// <summary>
    /// Scene node that draws one frame of a sprite frame sheet.
    /// </summary>
    public class SpriteSceneObject : BaseSpriteSceneObject
    {
        private static readonly PropertyMap propertyMap = CreatePropertyMap<SpriteSceneObject>();

        public SpriteSceneObject()
        {
        }

        public SpriteSceneObject(Game game, IContentManager manager)
            : this(game, manager, null)
        {
        }

        public SpriteSceneObject(Game game, IContentManager manager, string spriteName)
            : base(game, manager, new Sprite(), spriteName)
        {
        }

        public new Sprite Sprite
        {
            get { return (Sprite)base.Sprite; }
        }

        protected override PropertyMap GetPropertyMap()
        {
            return propertyMap;
        }

        protected override void RegisterProperties(PropertyMap map)
        {
            map.Register<SpriteSceneObject, DimensionSource>(
                "DimensionSource",
                (o, v) => o.Sprite.DimensionSource = v,
                o => o.Sprite.DimensionSource,
                DimensionSource.Frame);
            base.RegisterProperties(map);
        }

        /// <summary>
        /// Loads the sprite's frames, named by SpriteName, on a worker thread, so a slow source (a
        /// picture fetched from the web) does not hold the caller; a missing one leaves it blank.
        /// </summary>
        public Task LoadAsync()
        {
            return Task.Run(() =>
            {
                if (!string.IsNullOrEmpty(SpriteName))
                    SpriteFrameSheet = ContentManager.Load<SpriteFrameSheet>(SpriteName, null);
            });
        }

        /// <summary>
        /// Makes the object the size of the sprite's current frame; without one the size stays.
        /// </summary>
        public void UpdateSizeFromFrame()
        {
            var sheet = Sprite.SpriteFrameSheet;
            var frames = sheet != null ? sheet.GetFrames() : null;
            if (frames != null && Sprite.Frame >= 0 && Sprite.Frame < frames.Length)
                Model.Size = new Size(frames[Sprite.Frame].width, frames[Sprite.Frame].height);
        }
    }
}
