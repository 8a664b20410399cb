/*
 * Drives per-reel anticipator scene objects from the reel animation interface. Each reel number is
 * an index into the anticipator list, and Start and Stop post a named event to that object's state
 * machine. The event names come from a name convention, which defaults to
 * AnticipatorNameConvention. AnimationDuration looks up the action stored under the start name and
 * returns its length.
 */
using Evtero;
using Evtero.Scene;
using ReelsEngine;
using System.Collections.Generic;
using System.Linq;

namespace ReelsEngine
{
    /// <summary>
    /// The default convention ignores the icon index and the animation number: start is always
    /// "show" and stop is always "default".
    /// </summary>
    public class AnticipatorNameConvention : IReelAnimationNameConvention
    {
        public FastString GetIconName(int iconIndex)
        {
            return FastString.Make("");
        }

        public FastString GetStartStateName(int animationNum)
        { 
            return FastString.Make ("show");
        }

        public FastString GetStopStateName()
        {
            return FastString.Make ("default");
        }
    }

    public class AnticipatorActivator : IReelAnimationActivator
    {
        private IList<SceneObject> _anticipators;

        private IReelAnimationNameConvention _nameConvention;

        public AnticipatorActivator(IList<SceneObject> anticipators, IReelAnimationNameConvention nameConvention)
        {
            _anticipators = anticipators;
            _nameConvention = nameConvention;
        }

        /// <summary>
        /// Supplies the default AnticipatorNameConvention, so callers need only the list of
        /// anticipators.
        /// </summary>
        public AnticipatorActivator(IList<SceneObject> anticipators):
                this (anticipators, new AnticipatorNameConvention()){}
        #region IReelAnimationActivator implementation
        public void Deinitialize()
        {
        }

        /// <summary>
        /// Does nothing when the list is null, reelNum is at or past its count, or that entry is
        /// null. iconPosition and iconIndex are not used.
        /// </summary>
        public void Start(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            // If no anticipators were set don't do anything
            if (_anticipators != null && reelNum < _anticipators.Count &&
                    _anticipators[reelNum] != null)
            {
                _anticipators[reelNum].StateMachine.PostEvent (new Evtero.Events.ParamEvent<FastString> (_nameConvention.GetStartStateName (animationNum)));
            }

        }

        /// <summary>
        /// Uses the same guards as Start, but the stop name takes no animation number, so every
        /// stop posts the same event.
        /// </summary>
        public void Stop(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            // If no anticipators were set don't do anything
            if (_anticipators != null && reelNum < _anticipators.Count &&
                    _anticipators[reelNum] != null)
            {
                _anticipators[reelNum].StateMachine.PostEvent(new Evtero.Events.ParamEvent<FastString>(_nameConvention.GetStopStateName()));
            }
        }

        public float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            // Like Start and Stop, a null list or a null entry is guarded here.
            if (_anticipators != null && reelNumber < _anticipators.Count &&
                    _anticipators[reelNumber] != null)
            {
                Evtero.Actions.AbstractIntervalAction action;

                // The lookup key is the start name, so this measures the action that Start
                // triggers. With the default convention it is the action stored under "show",
                // whatever animationNumber is.
                if (_anticipators[reelNumber].Actions.TryGetValue (
                                _nameConvention.GetStartStateName (animationNumber), out action))
                {
                    return action.Duration;
                }
            }

            // Returns 0 when there is no anticipator for the reel or it has no action under that
            // name.
            return 0;
        }

        /// <summary>
        /// The code shown here stores this property but never reads it.
        /// </summary>
        public ReelEngine Engine { get; set; }
        #endregion

    }
}
