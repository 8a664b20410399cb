/*
 * Draws a list of colored polylines through one shared PolylineRender, using a color-modulation
 * effect and alpha blending. A texture is loaded when a name is set. Each line's color is
 * multiplied by this object's model color before drawing.
 */
namespace ReelsEngine.ReelsSceneObjects
{
    using System.Collections.Generic;
    using Evtero.Graphics;
    using Evtero.Scene;
    using Evtero;
    using Evtero.Content;

    using ReelsEngine.Lines;

    public class LinesSceneObject : SceneObject, IReelsLinesObject
    {
        private PolylineRender polylineRenderer;
        private Effect effect;

        public LinesSceneObject(Game game, IContentManager manager, string textureName)
            :base(game, manager)
        {
            this.TextureName = textureName;

            this.polylineRenderer = new PolylineRender();
            // The effect is created once and pushed for every draw.
            this.effect = new ColorModulation(this.RenderSupport);

            DrawableLines = new List<ColoringLine>();
        }

        public string TextureName { get; set; }

        public PolylineRender PolylineRenderer { get { return this.polylineRenderer; } }

        public List<ColoringLine> DrawableLines { get; set; }

        protected override void LoadComponentGfxContent()
        {
            if (!string.IsNullOrEmpty(this.TextureName)) {
                // Loads the texture only for a non-empty name. Otherwise the renderer keeps
                // whatever texture it already has.
                this.polylineRenderer.Texture = base.ContentManager.Load<Texture2D>(this.TextureName, null);
            }

            base.LoadComponentGfxContent();
        }

        /// <summary>
        /// Draws your Model
        /// </summary>
        /// <param name="manager">Used SpritBatchManager for draw</param>
        /// <returns>если требуется очистка батча возвращаем true</returns>
        protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            bool useFlushMode = false;

            if (this.DrawableLines != null)
            {
                // These states apply to every line in the loop. The matching PopStates after the
                // loop must stay paired with this push.
                manager.PushStates(
                    this.effect,
                    manager.RenderSupport.BlendStatesManager.AlphaBlend,
                    null,
                    null,
                    null);

                int count = this.DrawableLines.Count;

                for (int i = 0; i < count; i++)
                {
                    // A single renderer is reused for all lines, and its Polyline is replaced
                    // before each draw.
                    this.polylineRenderer.Polyline = this.DrawableLines[i].Line;

                    // Line color times model color lets the object's own tint or alpha scale every
                    // line. Any line needing a flush sets the result true.
                    useFlushMode |= this.polylineRenderer.Draw(
                        this.model.WorldPosition,
                        this.model.Origin,
                        this.model.WorldTransform,
                        this.DrawableLines[i].Color * model.Color,
                        this.model.Size,
                        manager);
                }

                manager.PopStates();
            }

            return useFlushMode;
        }
    }
}
