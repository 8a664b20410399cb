using Slots.Common;

namespace Plugin.Common.Slot.Events
{
    /// <summary>
    /// The slot's own message channel: the slot sends what happens in it, the host's slot listeners
    /// and stage answer.
    /// </summary>
    public static class SlotEventModel
    {
        public static readonly EventAggregator Aggregator = new EventAggregator();
    }
}
