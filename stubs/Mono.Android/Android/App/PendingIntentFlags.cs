// Stand-in for the Android host (Mono.Android): the flags of a PendingIntent.
using System;

namespace Android.App
{
    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 134217728,
    }
}
