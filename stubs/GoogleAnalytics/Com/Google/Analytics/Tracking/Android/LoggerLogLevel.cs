// Stand-in for the Google Analytics SDK, which this build cannot have: the level of its logger.
using System;
using Android.Runtime;

namespace Com.Google.Analytics.Tracking.Android
{
    [Register("com/google/analytics/tracking/android/Logger$LogLevel", DoNotGenerateAcw = true)]
    public sealed class LoggerLogLevel : Java.Lang.Enum
    {
        LoggerLogLevel(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
