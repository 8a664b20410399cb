namespace Slots.Common.Events
{
    public class NotificationsEnabledChangedEvent
    {
        public NotificationsEnabledChangedEvent(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; private set; }
    }
}
