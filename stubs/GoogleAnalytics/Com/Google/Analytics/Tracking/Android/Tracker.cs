// Stand-in for the Google Analytics SDK, which this build cannot have: its tracker. No analytics server is reachable, so hits are dropped.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Google.Analytics.Tracking.Android
{
    [Register("com/google/analytics/tracking/android/Tracker", DoNotGenerateAcw = true)]
    public class Tracker : Java.Lang.Object
    {
        protected Tracker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public void Set(string key, string value)
        {
        }

        public void Send(IDictionary<string, string> hit)
        {
        }
    }
}
