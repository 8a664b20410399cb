/*
 * Plays wild animations on one scene object per reel by posting events to its state machine. Start
 * posts "default" and then either the "cycle" state or the convention's start state for the
 * animation number. Stop posts the convention's stop state. AnimationDuration reads the enter
 * action of the state Start would select. Reel numbers not below the wild count are ignored, and
 * icon position and index do not affect any result.
 */
using System;
using System.Collections.Generic;
using ReelsEngine.Components;
using Evtero.Scene;
using Evtero;
using Evtero.Actions;
using Evtero.Events;
using Evtero.States;

namespace ReelsEngine {
    public class WildActivator : IReelAnimationActivator {
        /// <summary>
        /// This sentinel animation number selects the "cycle" state instead of a name from the
        /// convention.
        /// </summary>
        public static int CycleAnimation = int.MaxValue;

        private IList<SceneObject> _wilds;
        private IReelAnimationNameConvention _nameConvention;

        public WildActivator(IList<SceneObject> wilds, IReelAnimationNameConvention nameConvention) {
            _wilds = wilds;
            _nameConvention = nameConvention;
        }

        /// <summary>
        /// Uses WildNameConvention, which gives start states of the form "wild{n}" and a "default"
        /// stop state.
        /// </summary>
        public WildActivator(IList<SceneObject> wilds) : this(wilds, new WildNameConvention()) { }

        public ReelEngine Engine { get; set; }

        public void Deinitialize() {
        }

        public void Start(int reelNum, int iconPosition, int iconIndex, int animationNum) {
            if (reelNum < _wilds.Count) {
                // Two events are posted in order: first "default", then the selected animation
                // state.
                _wilds[reelNum].StateMachine.PostEvent(new ParamEvent<FastString>("default"));

                FastString animState = animationNum == CycleAnimation ? FastString.Make("cycle") : _nameConvention.GetStartStateName(animationNum);
                _wilds[reelNum].StateMachine.PostEvent(new ParamEvent<FastString>(animState));
            }
        }

        public void Stop(int reelNum, int iconPosition, int iconIndex, int animationNum) {
            if (reelNum < _wilds.Count) {
                _wilds[reelNum].StateMachine.PostEvent(new ParamEvent<FastString>(_nameConvention.GetStopStateName()));
            }
        }

        public float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber) {
            FastString animState = animationNumber == CycleAnimation ? FastString.Make("cycle") : _nameConvention.GetStartStateName(animationNumber);
            if (reelNumber < _wilds.Count) {
                State state = _wilds[reelNumber].StateMachine.FindStateById<State>(animState);
                AbstractIntervalAction enterAction = state.EnterAction;
                // The duration is 0 when the state has no enter action, and also when the reel is
                // out of range.
                return enterAction != null ? enterAction.Duration : 0.0f;
            }
            return 0.0f;
        }
    }
}
