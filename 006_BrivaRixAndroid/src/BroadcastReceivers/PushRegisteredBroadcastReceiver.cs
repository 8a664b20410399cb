/*
 * Forwards push registration to the app. When the push-registered broadcast arrives, it publishes
 * a RemoteNotificationsRegisteredEvent carrying the device token from the intent.
 */
namespace BrivaRix.Android.BroadcastReceivers
{
    using Slots.Android.Notifications;
    using Slots.Common;
    using Slots.Common.Events;

    using global::Android.Content;
    using System;

    public class PushRegisteredBroadcastReceiver : BroadcastReceiver
    {

        private readonly IEventAggregator _eventAggregator;

        public PushRegisteredBroadcastReceiver(IEventAggregator eventAggregator)
        {
            this._eventAggregator = eventAggregator;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            var constPushRegistered = NotificationConstants.GetIntentPushRegistered(context);
            if (intent.Action != constPushRegistered)
            {
                return;
            }

            // GetStringExtra returns null if the intent has no "DEVICE_TOKEN" extra, and that null
            // is passed on in the event.
            var deviceToken = intent.GetStringExtra("DEVICE_TOKEN");

            // With no aggregator, the token is read and then dropped.
            if (this._eventAggregator != null)
            {
                this._eventAggregator.SendMessage(new RemoteNotificationsRegisteredEvent(deviceToken));
            }
        }
    }
}
