/*
 * Runs when the reminder alarm fires and rebuilds the message from the intent extras. It stops if
 * there is no message or if the user has turned notifications off. Otherwise it posts an
 * auto-cancelling notification with sound and vibration that opens the app's notification class.
 */
using Android.App;
using Android.Content;
using Slots.Common.DeviceInfo;

namespace Slots.Android.Notifications
{
    [Service]
    public class ReminderService : IntentService
    {
        public ReminderService()
            : base("ReminderService")
        {
        }

        protected override void OnHandleIntent(Intent intent)
        {
            var message = intent.Extras.ToNotificationMessage();
            if (message == null)
            {
                return;
            }

            var context = ApplicationContext;
            // Settings are read fresh from the same named storage on each firing, so a change made
            // after scheduling still applies.
            var userSettings = new UserSettings(new SettingsStorage(context, "UserSettings"), null, null);

            if (!userSettings.NotificationsEnabled)
            {
                return;
            }

            const int NotificationRequestCode = 0;

            var notificationIntent = new Intent();
            notificationIntent.SetClassName(context, NotificationConstants.GetNotificationIntentClass(context));
            notificationIntent.PutExtras(message.ToBundle());

            var icon = context.Resources.GetIdentifier("icon", "drawable", context.PackageName);

            var notification = new Notification(icon, message.Title) {
                Flags = NotificationFlags.AutoCancel, 
                Defaults = NotificationDefaults.Sound | NotificationDefaults.Vibrate
            };

            var pendingIntent = PendingIntent.GetActivity(context, NotificationRequestCode, notificationIntent, 0);
            notification.SetLatestEventInfo(context, message.Title, message.Message, pendingIntent);

            var notificationManager = (NotificationManager)context.GetSystemService("notification");
            // The fixed id 1 means a new reminder replaces any reminder still shown.
            notificationManager.Notify(1, notification);
        }
    }
}
