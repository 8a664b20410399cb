namespace Slots.Common.Events
{
    public class InboxShowPendingRichEvent
    {
    }
}
