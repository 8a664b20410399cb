namespace Slots.Common.Events
{
    public class InboxRefreshEvent
    {
    }
}
