using System;
using System.IO;
using System.Threading;
using Android.App;
using Android.Content;
using Slots.Android;
using Slots.Android.Notifications;
using Slots.Common.DeviceInfo;
using Slots.Common.Notifications;
using Xunit;

namespace BrivaRix.Tests.SlotsAndroid
{
    /// <summary>
    /// The local reminder as the game schedules it: the processor sets an alarm, the alarm starts
    /// the reminder service, and the service shows the notification (id 1).
    /// </summary>
    [Collection("Android data folder")]
    public class ReminderTests : IDisposable
    {
        readonly string dataDirectory = Path.Combine(Path.GetTempPath(), "reminder-" + Guid.NewGuid().ToString("N"));
        readonly Activity context = new Activity();
        readonly NotificationManager notifications;

        public ReminderTests()
        {
            Context.DataDirectory = dataDirectory;
            notifications = (NotificationManager)context.GetSystemService(Context.NotificationService);
        }

        public void Dispose()
        {
            Context.DataDirectory = null;
            if (Directory.Exists(dataDirectory))
                Directory.Delete(dataDirectory, true);
        }

        [Fact]
        public void AScheduledReminderFiresAndShowsItsNotification()
        {
            var title = "Collect coins " + Guid.NewGuid();
            new AndroidNotificationProcessor(context).ScheduleNotification(
                new LocalNotificationMessage { Title = title, Message = "Your bonus is ready" }, TimeSpan.FromMilliseconds(200));

            var shown = WaitForNotification(title, TimeSpan.FromSeconds(10));
            Assert.NotNull(shown);
            Assert.Equal("Your bonus is ready", shown.Extras.GetString(Notification.ExtraText));
            Assert.Equal(NotificationFlags.AutoCancel, shown.Flags);
        }

        /// <summary>
        /// A reminder rescheduled replaces the one before, a cancelled one never shows, and none
        /// shows while the player has notifications off.
        /// </summary>
        [Fact]
        public void OnlyTheLastReminderShowsAndNoneWhenCancelledOrSwitchedOff()
        {
            var processor = new AndroidNotificationProcessor(context);
            var replaced = "replaced " + Guid.NewGuid();
            var last = "last " + Guid.NewGuid();
            processor.ScheduleNotification(new LocalNotificationMessage { Title = replaced, Message = "" }, TimeSpan.FromMilliseconds(300));
            processor.ScheduleNotification(new LocalNotificationMessage { Title = last, Message = "" }, TimeSpan.FromMilliseconds(600));
            Assert.Null(WaitForNotification(replaced, TimeSpan.FromMilliseconds(500)));
            Assert.NotNull(WaitForNotification(last, TimeSpan.FromSeconds(10)));

            var cancelled = "cancelled " + Guid.NewGuid();
            processor.ScheduleNotification(new LocalNotificationMessage { Title = cancelled, Message = "" }, TimeSpan.FromMilliseconds(200));
            processor.CancelNotification();
            Assert.Null(WaitForNotification(cancelled, TimeSpan.FromMilliseconds(800)));

            new UserSettings(new SettingsStorage(context, "UserSettings")).NotificationsEnabled = false;
            var off = "off " + Guid.NewGuid();
            processor.ScheduleNotification(new LocalNotificationMessage { Title = off, Message = "" }, TimeSpan.FromMilliseconds(100));
            Assert.Null(WaitForNotification(off, TimeSpan.FromMilliseconds(800)));
        }

        Notification WaitForNotification(string title, TimeSpan timeout)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (clock.Elapsed < timeout)
            {
                var shown = notifications.GetShown(1);
                if (shown != null && shown.Extras.GetString(Notification.ExtraTitle) == title)
                    return shown;
                Thread.Sleep(20);
            }
            return null;
        }
    }
}
