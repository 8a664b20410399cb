using Evtero;
using Evtero.Content;
using Evtero.Scene;

namespace Plugin.Common.Slot
{
    /// <summary>
    /// What shows in the slot's place while it loads.
    /// </summary>
    public class Preloader : SceneObject
    {
        public Preloader(Game game, IContentManager contentManager) : base(game, contentManager)
        {
        }
    }
}
