using Evtero.Content;
using Evtero.Graphics;

namespace Evtero.Scene
{
    /// <summary>
    /// Scene node that draws a line of text with the glyph map named by FontName.
    /// </summary>
    public class TextSceneObject : BaseTextLabel
    {
        private static readonly PropertyMap propertyMap = CreatePropertyMap<TextSceneObject>();

        public TextSceneObject()
        {
        }

        public TextSceneObject(Game game, IContentManager manager)
            : base(game, manager)
        {
        }

        public TextSceneObject(Game game, IContentManager manager, string fontName)
            : base(game, manager, fontName)
        {
        }

        protected override PropertyMap GetPropertyMap()
        {
            return propertyMap;
        }

        protected override void LoadComponentGfxContent()
        {
            if (!string.IsNullOrEmpty(FontName))
            {
                TextLineRenderer.GlyphMap = ContentManager.Load<AbstractGlyphMap>(FontName);
            }
            base.LoadComponentGfxContent();
        }
    }
}
