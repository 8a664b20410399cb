/*
 * Turns the app's inbox-refresh broadcast into an InboxRefreshEvent on the event aggregator. The
 * expected action comes from NotificationConstants for the receiving context, and any other action
 * is ignored.
 */
namespace BrivaRix.Android.BroadcastReceivers
{
    using global::Android.Content;
    using Slots.Android.Notifications;
    using Slots.Common;
    using Slots.Common.Events;

    public class InboxRefreshBroadcastReceiver : BroadcastReceiver
    {
        private readonly IEventAggregator _eventAggregator;

        public InboxRefreshBroadcastReceiver(IEventAggregator eventAggregator)
        {
            this._eventAggregator = eventAggregator;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            var refreshAction = NotificationConstants.GetIntentRefreshInbox(context);
            if (intent.Action != refreshAction)
            {
                return;
            }

            // If the receiver was built without an aggregator, a matching broadcast does nothing.
            if (_eventAggregator != null)
            {
                _eventAggregator.SendMessage<InboxRefreshEvent>();
            }
        }
    }
}
