using System.Linq;
using Evtero.Content;
using Evtero.Graphics;

namespace Evtero.Scene
{
    /// <summary>
    /// Scene node that skips drawing the children lying wholly outside its own rectangle on
    /// screen, as in a long scrolled list.
    /// </summary>
    public class CullingSceneObject : SceneObject
    {
        public CullingSceneObject()
        {
        }

        public CullingSceneObject(Game game, IContentManager manager)
            : base(game, manager)
        {
        }

        public override void Draw(GameTime time, SpriteBatchManager manager)
        {
            if (Hidden)
                return;
            bool interrupt = IsInterruptBatch;
            if (interrupt)
                manager.PushStates(Effect, BlendState, SamplerState, RasterizeState, StencilState);
            DrawSelf(time, manager);
            RectangleF bounds = BoundingRectangle();
            foreach (var child in Components.All.Where(c => c.Visible).OrderBy(c => c.DrawOrder).ToArray())
            {
                if (Overlaps(bounds, child.BoundingRectangle()))
                    child.Draw(time, manager);
            }
            if (interrupt)
                manager.PopStates();
        }

        private static bool Overlaps(RectangleF a, RectangleF b)
        {
            return a.X < b.Right && b.X < a.Right && a.Y < b.Bottom && b.Y < a.Bottom;
        }
    }
}
