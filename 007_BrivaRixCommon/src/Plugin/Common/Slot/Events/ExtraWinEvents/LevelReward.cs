using ReelsEngine;
using Slots.Common.Plugin.Model;

namespace Plugin.Common.Slot.Events.ExtraWinEvents
{
    /// <summary>
    /// A spin took the player to a new level; the slot waits on the awaiter, whose result is true
    /// when the host leaves the slot for a machine the level opened.
    /// </summary>
    public class LevelReward
    {
        public LevelReward(Awaiter<bool> awaiter, LevelRewards rewards, RateStatus rateStatus)
        {
            Awaiter = awaiter;
            Rewards = rewards;
            RateStatus = rateStatus;
        }

        public Awaiter<bool> Awaiter { get; private set; }

        public LevelRewards Rewards { get; private set; }

        public RateStatus RateStatus { get; private set; }
    }
}
