// Stand-in for the AppsFlyer install-tracking SDK, which this build cannot have: no tracking server is reachable, so nothing is sent.
using Android.Content;

namespace Com.Appsflyer
{
    public static class AppsFlyerLib
    {
        public static void SetAppsFlyerKey(string key)
        {
        }

        public static void SendTracking(Context context)
        {
        }
    }
}
