/*
 * Shows a re-spin start popup. Init chooses a regular state or a last-re-spin state from the
 * current and maximum counts, writes the count into an optional text, and posts the chosen state
 * to the scene's state machine. The popup closes with false when that state's enter action
 * finishes or, with a start button, after a touch-up plays the hide state. OnShow raises Show for
 * outside listeners.
 */
using System;
using Evtero;
using Evtero.Content;
using Evtero.Events;
using Evtero.Input;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Evtero.States;
using BrivaRix.Common.Managers;
using Evtero.Actions;

namespace BrivaRix.Common.Screens.Popups
{
    public class StartReSpinPopup : InnerPopup<bool>
    {
        public event Action Show = () => { };
        public StartReSpinPopup(IContentManager popupContentManager)
            : base(popupContentManager, "slot/popups/start_respins/scene.object")
        {
        }

        public StartReSpinPopup(IContentManager popupContentManager, string scene)
            : base(popupContentManager, scene)
        {
        }

        public override void OnShow()
        {
            Show();
        }


        TextSceneObject _reSpinText;
        SceneObject _startReSpinBtn;

        public void Init(int maxReSpinAmount, long currentReSpins)
        {
            State state;

            // The regular state is chosen at or above the maximum. For example, with a max of 3, a
            // current of 3 or 4 gives respins, while 2 gives last_respin.
            if (currentReSpins >= maxReSpinAmount)
            {
                state = _sceneObject.StateMachine.FindStateById<State>("respins");

                // A button keeps the popup open until touch-up; without one, it closes as soon as
                // the state's enter action completes.
                if (_startReSpinBtn != null)
                    _startReSpinBtn.TouchUp += (o, touch, arg3) => DoCloseThroughHide(false);
                else
                    state.EnterAction.Done += () => DoClose(false);
            }
            else
            {
                state = _sceneObject.StateMachine.FindStateById<State>("last_respin");
                state.EnterAction.Done += () => DoClose(false);
            }

            var amountStr = currentReSpins.ToString();

            // Unlike the free-spin texts, this text is optional; a scene without it still runs the
            // state.
            if (_reSpinText != null)
                _reSpinText.Text = amountStr;

            _sceneObject.StateMachine.PostEvent(new ParamEvent<FastString>(state.Id));
        }

        private void DoCloseThroughHide(bool result)
        {
            var hideState = _sceneObject.StateMachine.FindStateById<State>("hide");

            // Closes after the hide state's enter action when the scene defines one, otherwise
            // immediately with result.
            if (hideState != null)
            {
                hideState.EnterAction.Done += () => DoClose(false);
                _sceneObject.StateMachine.PostEvent(new ParamEvent<FastString>(hideState.Id));
            }
            else
            {
                DoClose(result);
            }
        }

        protected override void InitializeComponents()
        {
            _reSpinText = _sceneObject.FindById<TextSceneObject>(FastString.Make("respin_text"));
            _startReSpinBtn = _sceneObject.FindById<SceneObject>(FastString.Make("start_button"));
        }
    }
}
