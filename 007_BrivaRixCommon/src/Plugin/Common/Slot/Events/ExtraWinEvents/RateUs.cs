using ReelsEngine;

namespace Plugin.Common.Slot.Events.ExtraWinEvents
{
    /// <summary>
    /// The slot asks the host to ask the player for a rating.
    /// </summary>
    public class RateUs : BaseExtraWin
    {
        public RateUs(Awaiter awaiter) : base(awaiter)
        {
        }
    }
}
