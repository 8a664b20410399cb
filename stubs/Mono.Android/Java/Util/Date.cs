// Stand-in for the Android host (Mono.Android): java.util.Date.
using System;
using Android.Runtime;

namespace Java.Util
{
    [Register("java/util/Date", DoNotGenerateAcw = true)]
    public class Date : Java.Lang.Object
    {
        protected Date(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Date()
        {
            Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        // Milliseconds since 1970-01-01 UTC.
        public long Time { get; set; }
    }
}
