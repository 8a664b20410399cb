/*
 * Shows a free-spins start popup. Init picks a scene state from whether free spins were already
 * running, writes the count into every matching text object, and posts that state to the scene's
 * state machine. The popup resolves with false when the state's enter action ends, or, if the
 * scene has a start button, after a touch-up plays the hide state. Init relies on the fields set
 * by InitializeComponents, and OnShow raises Show for outside listeners.
 */
using System;
using System.Collections.Generic;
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
    public class StartFreeSpinsPopup : InnerPopup<bool>
    {
        /// <summary>
        /// Starts with an empty handler, so OnShow can invoke it without a null check when nobody
        /// has subscribed.
        /// </summary>
        public event Action Show = () => { };
        public StartFreeSpinsPopup(IContentManager popupContentManager)
            : base(popupContentManager, "slot/popups/start_freespins/scene.object")
        {
        }

        public StartFreeSpinsPopup(IContentManager popupContentManager, string scene)
            : base(popupContentManager, scene)
        {
        }

        public override void OnShow()
        {
            Show();
        }


        IEnumerable<TextSceneObject> _freespin_texts;
        SceneObject _startBtn;

        public void Init(double currentFreeSpins, int prevFreeSpins)
        {
            State state;

            // Only zero selects the first-award state; any other value selects the add-spins
            // state.
            if (prevFreeSpins == 0)
            {
                state = _sceneObject.StateMachine.FindStateById<State>("freespins");

                // With a button, the popup stays open after the intro and closes on touch-up;
                // without one, it closes when the enter action is done.
                if (_startBtn != null)
                    _startBtn.TouchUp += (o, touch, arg3) => DoCloseThroughHide(false);
                else
                    state.EnterAction.Done += () => DoClose(false);
            }
            else
            {
                state = _sceneObject.StateMachine.FindStateById<State>("freespins_add");
                state.EnterAction.Done += () => DoClose(false);
            }

            var freespinsAmountStr = currentFreeSpins.ToString();

            // Every object with the freespin_text id gets the same string, so the scene may hold
            // any number of copies.
            foreach (var text in _freespin_texts)
                text.Text = freespinsAmountStr;

            // The handlers are attached before this post, so they are in place when the state
            // starts.
            _sceneObject.StateMachine.PostEvent(new ParamEvent<FastString>(state.Id));
        }

        private void DoCloseThroughHide(bool result)
        {
            // If the scene has no hide state, the popup closes at once with result.
            var hideState = _sceneObject.StateMachine.FindStateById<State>("hide");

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
            _freespin_texts = _sceneObject.FindAllById<TextSceneObject>(FastString.Make("freespin_text"));
            _startBtn = _sceneObject.FindById<SceneObject>(FastString.Make("start_button"));
        }
    }
}
