using ReelsEngine;

namespace Plugin.Common.Slot.Events.ExtraWinEvents
{
    /// <summary>
    /// Something the slot shows after a spin before it goes on; the slot waits on the awaiter.
    /// </summary>
    public class BaseExtraWin
    {
        public BaseExtraWin(Awaiter awaiter)
        {
            Awaiter = awaiter;
        }

        public Awaiter Awaiter { get; private set; }
    }
}
