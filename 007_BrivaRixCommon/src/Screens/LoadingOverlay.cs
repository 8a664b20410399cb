/*
 * A screen loaded from "scene.object" that adds nothing to Screen.
 */
using Evtero.Content;

namespace BrivaRix.Common.Screens
{
    public class LoadingOverlay : Screen
    {
        public LoadingOverlay(IContentManager contentManager) : base(contentManager, "scene.object")
        {
        }
    }
}
