/*
 * Handles the push-message broadcast while the app is in the foreground. It publishes an
 * InboxRefreshEvent and then aborts the broadcast, so an ordered broadcast does not reach
 * lower-priority receivers.
 */
namespace BrivaRix.Android.BroadcastReceivers
{
    using System;

    using global::Android.Content;

    using Slots.Android.Notifications;
    using Slots.Common;
    using Slots.Common.Events;

    public class PushInForegroundBroadcastReceiver : BroadcastReceiver
    {
        private readonly IEventAggregator _eventAggregator;
        public PushInForegroundBroadcastReceiver(IEventAggregator eventAggregator)
        {
            this._eventAggregator = eventAggregator;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            var const_Push_message = NotificationConstants.GetIntentPushMessage(context);
            // The action is compared with the push-message action that NotificationConstants
            // builds for this context.
            if (intent.Action != const_Push_message)
            {
                return;
            }

            try
            {
                if (this._eventAggregator != null)
                {
                    this._eventAggregator.SendMessage<InboxRefreshEvent>();
                }
            }
            finally
            {
                // Sits in finally, so the broadcast is aborted even if publishing the event
                // throws, and the exception still propagates.
                this.InvokeAbortBroadcast();
            }
        }
    }
}
