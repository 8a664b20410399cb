// Stand-in for the Google AdWords conversion-tracking SDK, which this build cannot have: no conversion is reported.
using Android.Content;

namespace Com.Google.Ads.Conversiontracking
{
    public static class AdWordsConversionReporter
    {
        public static void ReportWithConversionId(Context context, string conversionId, string label, string value, bool isRepeatable)
        {
        }
    }
}
