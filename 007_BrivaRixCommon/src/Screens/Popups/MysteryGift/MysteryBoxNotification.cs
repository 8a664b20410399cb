/*
 * Shows a mystery-box notification with a level number and closes itself once its animation has
 * played. The caller sets the number with Initiliaze and then calls StartAnimation. StartAnimation
 * sends the scene's state machine to "hide" and then to "animation". When the "animation" state's
 * enter action reports Done, ClosePopup calls DoClose with true. That handler is attached in
 * OnInitialized and detached in Dispose.
 */
#region Using Directives


using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.Events;
using Evtero.States;
using Evtero.SceneV2.Widgets;

using Plugin.Common;


#endregion // Using Directives

namespace BrivaRix.Common.Screens.Popups.MysteryGift {
    public class MysteryBoxNotification : Popup<bool> {
        public MysteryBoxNotification ()
            : base ("Popups/MysteryGift", "sceneNotification.object")
        {

        }

        protected override void OnInitialized ()
        {
            base.OnInitialized ();

            // _stateAnimation must already be set by InitializeComponents before this line runs,
            // or the subscription fails with a null reference.
            _stateAnimation.EnterAction.Done += ClosePopup;
        }

        protected override void Dispose (bool disposing)
        {
            _stateAnimation.EnterAction.Done -= ClosePopup;
            base.Dispose (disposing);
        }

        public void Initiliaze (int level)
        {
            _txtLevel.Text = level.ToString ();
        }

        public void StartAnimation ()
        {
            // "hide" is posted before "animation", so the scene passes through its hidden state
            // before each playback.
            _sceneObject.StateMachine.PostEvent (new ParamEvent<FastString> (_stateHide.Id));
            _sceneObject.StateMachine.PostEvent (new ParamEvent<FastString> (_stateAnimation.Id));
        }

        #region Private

        private void ClosePopup ()
        {
            DoClose (true);
        }

        #endregion // Private

        #region Widgets

        protected override void InitializeComponents ()
        {
            _stateAnimation = _sceneObject.StateMachine.FindStateById<State>(FastString.Make ("animation"));
            _stateHide = _sceneObject.StateMachine.FindStateById<State> (FastString.Make ("hide"));

            _txtLevel = _sceneObject.FindById<TextSceneObject> (FastString.Make ("LevelText"));
        }
        #endregion // Widgets

        #region Fields

        State _stateAnimation;
        State _stateHide;
        TextSceneObject _txtLevel;
        #endregion // Fields
    }
}
