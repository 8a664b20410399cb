// Stand-in for the Android host (Mono.Android): the flags of a PendingIntent.
using System;

namespace Android.App
{
    [Flags]
    public enum PendingIntentFlags
    {
        CancelCurrent = 268435456,
        UpdateCurrent = 134217728,
    }
}
