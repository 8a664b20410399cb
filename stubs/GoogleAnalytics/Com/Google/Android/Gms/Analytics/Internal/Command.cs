// Stand-in for the Google Analytics SDK, which this build cannot have: a command sent with a hit to its service.
using System;
using Android.Runtime;

namespace Com.Google.Android.Gms.Analytics.Internal
{
    [Register("com/google/android/gms/analytics/internal/Command", DoNotGenerateAcw = true)]
    public class Command : Java.Lang.Object
    {
        protected Command(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
