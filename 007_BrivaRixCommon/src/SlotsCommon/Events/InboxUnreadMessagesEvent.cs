namespace Slots.Common.Events
{
    public class InboxUnreadMessagesEvent
    {
        public InboxUnreadMessagesEvent(int count)
        {
            Count = count;
        }

        public int Count { get; private set; }
    }
}
