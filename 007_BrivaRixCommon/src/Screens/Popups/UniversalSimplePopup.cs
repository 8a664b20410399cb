/*
 * Popup that closes with true when any of its buttons is pressed and with false through the close
 * action; subclasses only choose the scene file.
 */
using System.Collections.Generic;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    public class UniversalSimplePopup : Popup<bool>
    {
        /// <summary>
        /// The public constructor uses the generic message scene, while subclasses go through the
        /// protected one with their own path.
        /// </summary>
        public UniversalSimplePopup(IContentManager sharedContentManager) : this(sharedContentManager, "Generic_messages_universal.object") { }

        protected UniversalSimplePopup(IContentManager sharedContentManager, string pathToScene) : base(sharedContentManager, pathToScene) { }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            List<Button> allButtonContainers = _sceneObject.FindByType<Button>();
            if(allButtonContainers != null)
            {
                // Removing the close button keeps its click out of the true path, so it does not
                // also close with true.
                if (closeButton != null)
                    allButtonContainers.Remove(closeButton);
                allButtonContainers.ForEach(btn =>
                                                {
                                                    btn.Clicked += () => DoClose(true);
                                                });
            }
        }

        protected override void OnClosePopupCliked()
        {
            DoClose(false);
        }
    }
}
