using Slots.Common.Analytics.EventStreaming;

namespace Slots.Common.Events
{
    /// <summary>
    /// An install referrer that carries a gclid; the referrer itself is the event's name.
    /// </summary>
    public class GclidEvent : EventInfo
    {
        public GclidEvent(string eventType, string product, bool uniqueEvent = false)
            : base(eventType)
        {
            AddArgument(product, "product");
            UniqueEvent = uniqueEvent;
        }
    }
}
