/*
 * Converts a notification message to and from a Bundle under fixed keys. This lets the scheduler
 * pass the message through intent extras and lets the reminder service rebuild it.
 */
using Android.OS;
using Slots.Common.Notifications;

namespace Slots.Android.Notifications
{
    public static class LocalNotificationMessageExtensions
    {
        private const string Title = "Title";
        private const string Message = "Message";

        public static Bundle ToBundle(this LocalNotificationMessage message)
        {
            // Null maps to null in both directions, so callers can pass missing extras straight
            // through.
            if (message == null)
            {
                return null;
            }

            var bundle = new Bundle();
            bundle.PutString(Title, message.Title);
            bundle.PutString(Message, message.Message);
            return bundle;
        }

        public static LocalNotificationMessage ToNotificationMessage(this Bundle bundle)
        {
            if (bundle == null)
            {
                return null;
            }

            // Missing keys become empty strings, so a rebuilt message never has null title or
            // text.
            return new LocalNotificationMessage
            {
                Title = bundle.GetString(Title) ?? string.Empty,
                Message = bundle.GetString(Message) ?? string.Empty
            };
        }
    }
}
