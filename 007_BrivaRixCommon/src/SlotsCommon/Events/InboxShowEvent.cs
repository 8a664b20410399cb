namespace Slots.Common.Events
{
    public class InboxShowEvent
    {
    }
}
