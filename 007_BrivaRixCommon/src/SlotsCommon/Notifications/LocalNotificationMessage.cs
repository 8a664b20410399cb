namespace Slots.Common.Notifications
{
    /// <summary>
    /// A notification the device shows by itself at a set time.
    /// </summary>
    public class LocalNotificationMessage
    {
        public string Title { get; set; }

        public string Message { get; set; }
    }
}
