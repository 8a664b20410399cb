using ReelsEngine;

namespace Plugin.Common.Slot.Events.ExtraWinEvents
{
    /// <summary>
    /// A big win came.
    /// </summary>
    public class BigWin : BaseExtraWin
    {
        public BigWin(Awaiter awaiter) : base(awaiter)
        {
        }
    }
}
