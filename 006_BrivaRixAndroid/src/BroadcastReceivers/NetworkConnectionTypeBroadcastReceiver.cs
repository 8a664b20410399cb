/*
 * Relays connectivity-change broadcasts to the app as a ConnectionTypeChangedEvent.
 */
namespace BrivaRix.Android.BroadcastReceivers
{
    using global::Android.Content;
    using Slots.Common;
    using Slots.Common.Events;

    public class NetworkConnectionTypeBroadcastReceiver : BroadcastReceiver
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        #endregion

        public NetworkConnectionTypeBroadcastReceiver(IEventAggregator eventAggregator)
        {
            this._eventAggregator = eventAggregator;
        }

        #region Methods

        public override void OnReceive(Context context, Intent intent)
        {
            // Only the connectivity-change action is handled.
            if (intent.Action != "android.net.conn.CONNECTIVITY_CHANGE")
            {
                return;
            }

            if (this._eventAggregator != null)
            {
                // The event carries no data, so listeners must read the current connection state
                // themselves.
                this._eventAggregator.SendMessage<ConnectionTypeChangedEvent>();
            }
        }

        #endregion
    }
}
