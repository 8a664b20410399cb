using ReelsEngine;

namespace Plugin.Common.Slot.Events.ExtraWinEvents
{
    /// <summary>
    /// A big win may have earned the player free double experience; the slot waits on the awaiter
    /// while the host checks and tells.
    /// </summary>
    public class FreeDoubleXP
    {
        public FreeDoubleXP(Awaiter awaiter)
        {
            Awaiter = awaiter;
        }

        public Awaiter Awaiter { get; private set; }
    }
}
