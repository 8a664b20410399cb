using Evtero;
using Evtero.Content;
using Evtero.Graphics;
using BrivaRix.Common.Widgets;

namespace BrivaRix.Common.Screens.Lobby
{
    /// <summary>
    /// The lobby's contest tiles side by side; a tile wholly outside the screen rectangle given
    /// is not drawn.
    /// </summary>
    public class ContestItemLayout : LinearLayout
    {
        public ContestItemLayout(Game game, IContentManager contentManager)
            : base(game, contentManager, Direction.Horizontal)
        {
        }

        /// <summary>
        /// The screen rectangle tiles are drawn in.
        /// </summary>
        public Rectangle WorldCullRect { get; set; }

        public override void Draw(GameTime time, SpriteBatchManager manager)
        {
            var cull = WorldCullRect;
            for (int i = 0; i < Components.All.Count; i++)
            {
                var tile = Components.All[i] as Evtero.Scene.SceneObject;
                if (tile == null)
                {
                    continue;
                }
                var position = tile.Model.WorldPosition;
                var right = position.X + tile.Model.Size.Width * tile.Model.Scale.X;
                var bottom = position.Y + tile.Model.Size.Height * tile.Model.Scale.Y;
                tile.Hidden = cull.Width > 0 && (right < cull.X || position.X > cull.Right || bottom < cull.Y || position.Y > cull.Bottom);
            }
            base.Draw(time, manager);
        }
    }
}
