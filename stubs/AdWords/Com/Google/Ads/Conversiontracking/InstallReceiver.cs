// Stand-in for the Google AdWords conversion-tracking SDK, which this build cannot have: its install-referrer receiver, which reports nothing.
using Android.Content;

namespace Com.Google.Ads.Conversiontracking
{
    public class InstallReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
        }
    }
}
