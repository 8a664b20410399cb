// Stand-in for the Google AdWords conversion-tracking SDK, which this build cannot have: nothing is reported.
using Android.Content;

namespace Com.Google.Ads.Conversiontracking
{
    public static class AdWordsAutomatedUsageReporter
    {
        public static void DisableAutomatedUsageReporting(Context context, string conversionId)
        {
        }
    }
}
