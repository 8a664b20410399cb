/*
 * Forwards each Start and Stop call, with the same arguments and in list order, to every wrapped
 * activator, and reports the longest duration any of them gives. The params constructor passes its
 * array to the list constructor, so both constructors end up storing one list. Engine is a plain
 * property that nothing here reads or passes to the wrapped activators, and Deinitialize does
 * nothing.
 */
using System;
using System.Collections.Generic;

namespace ReelsEngine
{
    public class CompositeReelAnimationActivator : IReelAnimationActivator
    {
        /// <summary>
        /// Stored as given, not copied, so later changes the caller makes to the list show up in
        /// later calls.
        /// </summary>
        private readonly IList<IReelAnimationActivator> _wrapedActivators;

        public CompositeReelAnimationActivator(IList<IReelAnimationActivator> wrapedActivators)
        {
            _wrapedActivators = wrapedActivators;
        }

        /// <summary>
        /// An array implements IList, so the cast reuses the array itself rather than building a
        /// new list.
        /// </summary>
        public CompositeReelAnimationActivator(params IReelAnimationActivator[] wrapedActivators) : this((IList<IReelAnimationActivator>)wrapedActivators)
        {
        }

        public ReelEngine Engine { get; set; }

        public void Deinitialize()
        {
        }

        public void Start(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            // If one activator throws, the activators after it in the list are not started.
            foreach (IReelAnimationActivator activator in _wrapedActivators) {
                activator.Start(reelNum, iconPosition, iconIndex, animationNum);
            }
        }

        public void Stop(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            foreach (IReelAnimationActivator activator in _wrapedActivators) {
                activator.Stop(reelNum, iconPosition, iconIndex, animationNum);
            }
        }

        public float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            // Start runs the activators together, so the result is the longest, e.g. 0.5 and 1.2
            // give 1.2. It is 0 when the list is empty.
            float duration = 0;
            foreach (IReelAnimationActivator activator in _wrapedActivators) {
                duration = Math.Max(duration, activator.AnimationDuration(reelNumber, iconPosition, iconIndex, animationNumber));
            }

            return duration;
        }
    } 
}
