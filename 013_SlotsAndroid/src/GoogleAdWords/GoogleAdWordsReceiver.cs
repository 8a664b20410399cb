/*
 * Inspects the install referrer before passing it on to the AdWords install receiver.
 */
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Events;
using Com.Google.Ads.Conversiontracking;
using Android.Content;

namespace Slots.Android.GoogleAdWords
{
	class GoogleAdWordsReceiver : InstallReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			var gclid = intent.GetStringExtra("referrer");
			var product = intent.GetStringExtra("product");
			// Only referrers containing "gclid" post an event, and the whole referrer string goes
			// into it. The base receiver runs either way.
			if (!string.IsNullOrEmpty(gclid) && gclid.Contains("gclid"))
			{
				EventStream.PostEvent(new GclidEvent(gclid, product));
			}
			base.OnReceive(context, intent);
		}
	}
}
