using System;
using Slots.Common.Plugin.Model;

namespace Plugin
{
    /// <summary>
    /// A level-up a spin brought: the rewards of the new level and whether the server asks for a
    /// rating. Handled is set by the first handler that showed the rating.
    /// </summary>
    public class LevelChangedEventArgs : EventArgs
    {
        public LevelChangedEventArgs(LevelRewards levelRewards, RateStatus rateStatus)
        {
            LevelRewards = levelRewards;
            RateStatus = rateStatus;
        }

        public LevelRewards LevelRewards { get; private set; }

        public RateStatus RateStatus { get; private set; }

        public bool Handled { get; set; }
    }
}
