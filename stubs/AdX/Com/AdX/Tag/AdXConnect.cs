// Stand-in for the AdX ad-exchange tracking SDK, which this build cannot have: no tracking server is reachable, so nothing is sent and no referral comes back.
using Android.Content;

namespace Com.AdX.Tag
{
    public static class AdXConnect
    {
        public static void GetAdXConnectInstance(Context context, bool update, int logLevel, string clientId)
        {
        }

        public static void GetAdXConnectEventInstance(Context context, string eventName, string data, string currency)
        {
        }

        public static void GetAdXConnectEventInstanceWithReceipt(Context context, string eventName, string data, string currency, string receipt, string signature)
        {
        }

        /// <summary>The install's referral; none, as no server attributed the install.</summary>
        public static string GetAdXReferral(Context context, int timeoutSeconds)
        {
            return null;
        }
    }
}
