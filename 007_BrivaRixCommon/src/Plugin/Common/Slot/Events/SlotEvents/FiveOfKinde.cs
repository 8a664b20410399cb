using ReelsEngine;

namespace Plugin.Common.Slot.Events.SlotEvents
{
    /// <summary>
    /// A line of five of a kind came; the slot waits on the awaiter while it is shown.
    /// </summary>
    public class FiveOfKinde
    {
        public FiveOfKinde(Awaiter awaiter)
        {
            Awaiter = awaiter;
        }

        public Awaiter Awaiter { get; private set; }
    }
}
