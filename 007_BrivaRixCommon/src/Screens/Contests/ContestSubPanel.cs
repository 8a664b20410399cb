using System;
using BrivaRix.Common.Screens.Contests.Data;
using Evtero.Scene;
using Slots.Common;

namespace BrivaRix.Common.Screens.Contests
{
    /// <summary>
    /// The part of the running contest panel that changes with the player's standing: the way
    /// to the threshold, the standings, or the login prompt.
    /// </summary>
    public abstract class ContestSubPanel : IDisposable
    {
        protected readonly SoundManager _soundManager = Static.SoundManager;

        public abstract SceneObject SceneObject { get; }

        /// <summary>
        /// The first standings of the contest.
        /// </summary>
        public virtual void Init(ContestInfo contest)
        {
        }

        /// <summary>
        /// Newer standings of the contest.
        /// </summary>
        public virtual void Update(ContestInfo contest)
        {
        }

        public virtual void Dispose()
        {
            SceneObject.Dispose();
        }
    }
}
