using Plugin.MiniGame;
using ReelsEngine;

namespace Plugin.Common.Slot.Events
{
    /// <summary>
    /// The slot won (or restores) a bonus game; the slot waits on the awaiter until the bonus game
    /// closes, its result false when the player declined a restored one.
    /// </summary>
    public class OnBonus
    {
        public OnBonus(Awaiter<bool> awaiter, StartParams startParams)
        {
            Awaiter = awaiter;
            StartParams = startParams;
        }

        public Awaiter<bool> Awaiter { get; private set; }

        public StartParams StartParams { get; private set; }
    }
}
