using Evtero.Content;
using Evtero.Graphics;

namespace Evtero.Scene
{
    /// <summary>
    /// Scene node that draws text wrapped into lines within its size, with the glyph map named by
    /// FontName.
    /// </summary>
    public class MultilineTextSceneObject : SceneObject
    {
        private static readonly PropertyMap propertyMap = CreatePropertyMap<MultilineTextSceneObject>();

        private readonly GlyphMapRenderContext _context;
        private readonly MultilineTextRenderer _renderer;

        public MultilineTextSceneObject()
        {
        }

        public MultilineTextSceneObject(Game game, IContentManager manager)
            : base(game, manager)
        {
            _context = new GlyphMapRenderContext();
            _renderer = new MultilineTextRenderer(_context);
        }

        public string FontName { get; set; }

        public string Text
        {
            get { return _renderer.Text; }
            set { _renderer.Text = value; }
        }

        public MultilineTextRenderer TextRenderer
        {
            get { return _renderer; }
        }

        protected override PropertyMap GetPropertyMap()
        {
            return propertyMap;
        }

        protected override void RegisterProperties(PropertyMap map)
        {
            map.Register<MultilineTextSceneObject, string>("FontName", (o, v) => o.FontName = v, o => o.FontName, null);
            map.Register<MultilineTextSceneObject, string>("Text", (o, v) => o.Text = v, o => o.Text, null);
            map.Register<MultilineTextSceneObject, int>("LineSpacing", (o, v) => o._renderer.LineSpacing = v, o => o._renderer.LineSpacing, 0);
            map.Register<MultilineTextSceneObject, int>("Spacing", (o, v) => o._renderer.LetterSpacing = v, o => o._renderer.LetterSpacing, 0);
            map.Register<MultilineTextSceneObject, HAlignment>("HAlignment", (o, v) => o._renderer.HorizontalAlignment = v, o => o._renderer.HorizontalAlignment, HAlignment.None);
            map.Register<MultilineTextSceneObject, VAlignment>("VAlignment", (o, v) => o._renderer.VerticalAlignment = v, o => o._renderer.VerticalAlignment, VAlignment.None);
            base.RegisterProperties(map);
        }

        protected override void LoadComponentGfxContent()
        {
            if (!string.IsNullOrEmpty(FontName))
                _renderer.GlyphMap = ContentManager.Load<AbstractGlyphMap>(FontName);
            base.LoadComponentGfxContent();
        }

        protected override void UnloadComponentGfxContent()
        {
            _renderer.GlyphMap = null;
            base.UnloadComponentGfxContent();
        }

        protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            // The lines wrap at the object's width.
            if (_renderer.Bounds != renderParams.size)
                _renderer.Bounds = renderParams.size;
            return _renderer.Draw(renderParams.worldPosition, renderParams.origin, renderParams.worldTransform,
                renderParams.worldColor, renderParams.size, manager);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && _context != null)
                _context.Dispose();
        }
    }
}
