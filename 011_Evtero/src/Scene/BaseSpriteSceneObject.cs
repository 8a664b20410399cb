/*
 * Abstract scene object that draws through an ISprite. When graphics content loads and SpriteName
 * is set, it loads a SpriteFrameSheet from the content manager and assigns it. That assignment
 * releases the previous sheet, hands the new one to the sprite and adds a reference. Unloading
 * assigns null, and drawing forwards the render parameters to the sprite.
 */
using Evtero.Content;
using Evtero.Graphics;

namespace Evtero.Scene
{
    public abstract class BaseSpriteSceneObject : SceneObject
    {
        //definition of sprite
        private readonly ISprite _sprite;
        //definition of sprite frame sheet
        private SpriteFrameSheet _spriteFrameSheet;

        protected override void RegisterProperties(PropertyMap map)
        {
            // Frame reads and writes the sprite's frame directly; its default is 0.
            map.Register<BaseSpriteSceneObject, int>("Frame", (o, v) => o._sprite.Frame = v, o => o._sprite.Frame, 0);

            map.Register<BaseSpriteSceneObject, string>(
                "SpriteName",
                (o, v) => o.SpriteName = v,
                o => o.SpriteName,
                null
                );

            base.RegisterProperties(map);
        }

        protected BaseSpriteSceneObject()
        {

        }

        /// <summary>
        /// Passes a null name, so nothing loads at content load unless SpriteName is set later.
        /// </summary>
        protected BaseSpriteSceneObject(Game game, IContentManager manager, ISprite sprite)
            : this(game, manager, sprite, null)
        {
        }

        protected BaseSpriteSceneObject(Game game, IContentManager manager, ISprite sprite, string spriteName)
            : base(game, manager)
        {
            SpriteName = spriteName;
            _sprite = sprite;
        }

        public string SpriteName { get; set; }

        public ISprite Sprite
        {
            get { return _sprite; }
        }

        public SpriteFrameSheet SpriteFrameSheet
        {
            get { return _spriteFrameSheet; }
            // The outgoing sheet is released before the incoming one is stored and referenced, so
            // the sheet held by this object carries one reference from it.
            set
            {
                _spriteFrameSheet.Release();
                _spriteFrameSheet = value;
                _sprite.SpriteFrameSheet = _spriteFrameSheet;
                _spriteFrameSheet.AddReference();
            }
        }

        protected override void LoadComponentGfxContent()
        {
            if (!string.IsNullOrEmpty(SpriteName))
            {
                // Goes through the setter so the reference counting and the sprite hand-off
                // happen.
                SpriteFrameSheet = ContentManager.Load<SpriteFrameSheet>(SpriteName, null);
            }
            base.LoadComponentGfxContent();
        }

        protected override void UnloadComponentGfxContent()
        {
            SpriteFrameSheet = null;
            base.UnloadComponentGfxContent();
        }

        protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            // Returns whatever the sprite reports from its draw.
            return _sprite.Draw(
                renderParams.worldPosition,
                renderParams.origin,
                renderParams.worldTransform,
                renderParams.worldColor,
                renderParams.size,
                manager);
        }
    }
}
