using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using BrivaRix.Android;
using BrivaRix.Android.BroadcastReceivers;
using BrivaRix.Android.Notifications;
using Slots.Android.Notifications;
using Slots.Common;
using Slots.Common.Events;
using Xunit;

namespace BrivaRix.Tests.BrivaRixAndroid
{
    /// <summary>
    /// A push as the push service broadcasts it: the manifest's receiver shows it in the status
    /// bar, unless the game in front took it first (its receiver of higher priority refreshes the
    /// inbox and stops the broadcast). They run apart from the tests that switch the player's
    /// notifications off (the reminder's) or run an app (the activity's and the launcher's, which
    /// install another running package and register the game's receivers): all in one collection.
    /// </summary>
    [Collection("GL")]
    public class PushTests
    {
        class InboxListener : IListener<InboxRefreshEvent>
        {
            public readonly ManualResetEventSlim Refreshed = new ManualResetEventSlim();
            public void Handle(InboxRefreshEvent message) { Refreshed.Set(); }
        }

        readonly Activity context = new Activity();
        readonly NotificationManager notifications;

        public PushTests()
        {
            _ = AndroidDataFolder.Folder;
            notifications = (NotificationManager)context.GetSystemService(Context.NotificationService);
            PackageManager.InstallReceiver(typeof(PushInBackgroundBroadcastReceiver),
                new IntentFilter(NotificationConstants.GetIntentPushMessage(context)) { Priority = 1 });
        }

        [Fact]
        public void APushShowsItsNotificationUnlessTheGameInFrontTakesIt()
        {
            var title = "Bonus " + Guid.NewGuid();
            Push(4101, title);
            var shown = WaitForNotification(4101, TimeSpan.FromSeconds(10));
            Assert.NotNull(shown);
            Assert.Equal(Resource.Drawable.stat_notify_chat, shown.Icon);
            Assert.Equal(title, shown.ContentView.GetTextViewText(Resource.Id.title));
            Assert.Equal("Spin now", shown.ContentView.GetTextViewText(Resource.Id.body));

            var aggregator = new EventAggregator();
            var inbox = new InboxListener();
            aggregator.AddListener(inbox);
            var foreground = new PushInForegroundBroadcastReceiver(aggregator);
            context.RegisterReceiver(foreground, new IntentFilter(NotificationConstants.GetIntentPushMessage(context)) { Priority = 2 });
            try
            {
                Push(4102, title);
                Assert.True(inbox.Refreshed.Wait(TimeSpan.FromSeconds(10)));
                Assert.Null(WaitForNotification(4102, TimeSpan.FromMilliseconds(500)));
            }
            finally
            {
                context.UnregisterReceiver(foreground);
            }
        }

        void Push(long messageId, string title)
        {
            var push = new Intent(NotificationConstants.GetIntentPushMessage(context))
                .PutExtra("messageId", messageId).PutExtra("title", title).PutExtra("alert", "Spin now");
            context.SendOrderedBroadcast(push, null);
        }

        Notification WaitForNotification(int id, TimeSpan timeout)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (clock.Elapsed < timeout)
            {
                var shown = notifications.GetShown(id);
                if (shown != null)
                    return shown;
                Thread.Sleep(20);
            }
            return null;
        }
    }
}
