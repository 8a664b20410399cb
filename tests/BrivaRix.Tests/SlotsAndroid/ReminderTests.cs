using System;
using System.Threading;
using Android.App;
using Android.Content;
using BrivaRix.Common;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Notifications;
using Slots.Android;
using Slots.Android.Notifications;
using Slots.Common;
using Slots.Common.Authentication.Flow;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.UserInfo;
using Slots.Common.Notifications;
using Xunit;

namespace BrivaRix.Tests.SlotsAndroid
{
    /// <summary>
    /// The local reminder as the game schedules it: the processor sets an alarm, the alarm starts
    /// the reminder service, and the service shows the notification (id 1).
    /// </summary>
    [Collection("GL")]
    public class ReminderTests
    {
        readonly Activity context = new Activity();
        readonly NotificationManager notifications;

        public ReminderTests()
        {
            _ = AndroidDataFolder.Folder;
            notifications = (NotificationManager)context.GetSystemService(Context.NotificationService);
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

            var settings = new UserSettings(new SettingsStorage(context, "UserSettings"));
            settings.NotificationsEnabled = false;
            try
            {
                var off = "off " + Guid.NewGuid();
                processor.ScheduleNotification(new LocalNotificationMessage { Title = off, Message = "" }, TimeSpan.FromMilliseconds(100));
                Assert.Null(WaitForNotification(off, TimeSpan.FromMilliseconds(800)));
            }
            finally
            {
                settings.NotificationsEnabled = true;
            }
        }

        /// <summary>
        /// The game's scheduler, as the events reach it: the gradual bonus and the social player's
        /// name are kept, the pause schedules the bonus reminder for when the bonus is due, and the
        /// resume cancels it.
        /// </summary>
        [Fact]
        public void ThePauseSchedulesTheBonusReminderAndTheResumeCancelsIt()
        {
            var events = new EventAggregator();
            var features = new FeaturesChecker(new DynamicConfig(DynamicConfigGenerated.Map), null, null, null);
            events.AddListener(new LocalNotificationsScheduler(new UserSettings(new SettingsStorage(context, "UserSettings")),
                new AndroidNotificationProcessor(context), features));
            var name = "Ann" + Guid.NewGuid().ToString("N");
            events.SendMessage(new UserInfoLoadedEvent(new GetUserInfoResponse { userInfo = new UserInfo { userFirstName = name } }));
            events.SendMessage(new AuthenticationStateChangedEvent(AuthenticationState.SocialNetwork));
            events.SendMessage(new GradualBonusLoadedEvent(new GradualBonusInfoResponse { amount = 50, totalInterval = 12, timeToEnd = 1 }));

            events.SendMessage(new GamePausedEvent());
            var shown = WaitForNotification(LocalNotificationsScheduler.GradualBonusNotificationTitle, TimeSpan.FromSeconds(10));
            Assert.Equal("Hi " + name + "! Your bonus of 600 coins is waiting for you in the lobby.", shown?.Extras.GetString(Notification.ExtraText));

            var resumed = "resumed " + Guid.NewGuid();
            new AndroidNotificationProcessor(context).ScheduleNotification(new LocalNotificationMessage { Title = resumed, Message = "" }, TimeSpan.FromMilliseconds(300));
            events.SendMessage(new GameResumedEvent());
            Assert.Null(WaitForNotification(resumed, TimeSpan.FromMilliseconds(800)));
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
