// Stand-in for the AdX ad-exchange tracking SDK, which this build cannot have: its install-referrer receiver, which reports nothing.
using Android.Content;

namespace Com.AdX.Tag
{
    public class AdXAppTracker : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
        }
    }
}
