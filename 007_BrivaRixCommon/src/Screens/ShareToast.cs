/*
 * Toast screen that shows two text lines, with its look driven by posting a state to the scene's
 * state machine.
 */
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Resource;

namespace BrivaRix.Common.Screens
{
    public class ShareToast : Screen
    {
        private TextSceneObject _line1;
        private TextSceneObject _line0;

        /// <summary>
        /// Null lines become empty text, and the state, such as one of the State values, goes to
        /// the whole scene.
        /// </summary>
        public void SetTexts(string line0, string line1, FastString state)
        {
            _line0.Text = line0 ?? string.Empty;
            _line1.Text = line1 ?? string.Empty;
            _sceneObject.PostStateMachineEvent(state);
        }

        public ShareToast(IContentManager popupContentManager) : base(popupContentManager, "sceneShareNotification.object")
        {
        }

        protected override void InitializeComponents()
        {
            _line1 = _sceneObject.FindById<TextSceneObject>("line1".Make());
            _line0 = _sceneObject.FindById<TextSceneObject>("line0".Make());
        }

        /// <summary>
        /// State event names for SetTexts: show, end and hide.
        /// </summary>
        public static class State
        {
            public static readonly FastString Show = FastString.Make("show");
            public static readonly FastString End = FastString.Make("end");
            public static readonly FastString Hide = FastString.Make("hide");
        }
    }
}
