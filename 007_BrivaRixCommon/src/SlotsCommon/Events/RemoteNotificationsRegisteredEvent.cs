namespace Slots.Common.Events
{
    public class RemoteNotificationsRegisteredEvent
    {
        public RemoteNotificationsRegisteredEvent(string deviceToken)
        {
            DeviceToken = deviceToken;
        }

        public string DeviceToken { get; private set; }
    }
}
