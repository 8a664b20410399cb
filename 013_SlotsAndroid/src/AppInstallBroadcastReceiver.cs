/*
 * Receives the install-referrer broadcast and hands the same intent first to the AdX tracker and
 * then to the AdWords receiver, so one registered receiver feeds both.
 */
using Android.App;
using Android.Content;
using Com.AdX.Tag;
using Slots.Android.AdExchange;
using Slots.Android.GoogleAdWords;

namespace Slots.Android
{
	[BroadcastReceiver(Enabled = true, Exported = true), IntentFilter(new[] { "com.android.vending.INSTALL_REFERRER" })]
	public class AppInstallBroadcastReceiver : BroadcastReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			var adxAppTrackWrapper = new AdXAppTrackWrapper();

			adxAppTrackWrapper.OnReceive(context, intent);

			var googleAdWordsReceiver = new GoogleAdWordsReceiver();
			googleAdWordsReceiver.OnReceive(context, intent);
		}
	}
}
