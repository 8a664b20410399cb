using ReelsEngine;

namespace Plugin.Common.Slot.Events.SlotEvents
{
    /// <summary>
    /// A line of Count of a kind came; the slot waits on the awaiter while it is shown.
    /// </summary>
    public class NKindeInRow
    {
        public NKindeInRow(Awaiter awaiter, int count)
        {
            Awaiter = awaiter;
            Count = count;
        }

        public Awaiter Awaiter { get; private set; }

        public int Count { get; private set; }
    }
}
