/*
 * Base for popups that play one named animation state and then close themselves once the scene's
 * "static" state finishes entering.
 */
using Evtero;
using Evtero.Events;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Evtero.States;
using Plugin;

namespace BrivaRix.Common.Screens.Popups
{
    public abstract class AnimPopup : Popup<Unit>
    {
        /// <summary>
        /// Id of the state that Init plays; subclasses replace it in their constructor before Init
        /// runs.
        /// </summary>
        protected string _stateAnim = "show";

        protected AnimPopup(string path, string sceneName, Evtero.Content.IHierarchicContentManager commonContentManager = null)
            : base(path, sceneName, commonContentManager)
        {
        }

        protected AnimPopup(Evtero.Content.IContentManager sharedContentManager, string sceneName)
            : base(sharedContentManager, sceneName)
        {
        }

        public void Init()
        {
            _sceneObject.StateMachine.PostEvent(new ParamEvent<FastString>("empty"));
            var stateShow = _sceneObject.StateMachine.FindStateById<State>((FastString)_stateAnim);
            var stateHide = _sceneObject.StateMachine.FindStateById<State>((FastString)"static");
            // The close handler is hooked to the end of the "static" state's enter action before
            // the show state is posted, so that entry cannot be missed.
            global::Plugin.Utils.SubscribeFireOnceEvent(
                a => stateHide.EnterAction.Done += a,
                a => stateHide.EnterAction.Done -= a,
                OnClosePopupCliked);
            _sceneObject.StateMachine.PostEvent(new ParamEvent<FastString>(stateShow.Id));
        }
    }
}
