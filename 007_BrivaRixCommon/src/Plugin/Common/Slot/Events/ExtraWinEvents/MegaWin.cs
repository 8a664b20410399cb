using ReelsEngine;

namespace Plugin.Common.Slot.Events.ExtraWinEvents
{
    /// <summary>
    /// A mega win came.
    /// </summary>
    public class MegaWin : BaseExtraWin
    {
        public MegaWin(Awaiter awaiter) : base(awaiter)
        {
        }
    }
}
