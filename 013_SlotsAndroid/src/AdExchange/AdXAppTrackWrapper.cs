/*
 * Exposes the AdX tracker's receive handling so another receiver can invoke it directly.
 */
using Android.Content;
using Com.AdX.Tag;

namespace Slots.Android.AdExchange
{
	class AdXAppTrackWrapper :AdXAppTracker
	{
		public override void OnReceive(Context context, Intent intent)
		{
			base.OnReceive (context, intent);
		}
	}
}
