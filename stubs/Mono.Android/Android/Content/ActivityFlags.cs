// Stand-in for the Android host (Mono.Android): the flags of an intent that starts an activity.
using System;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        None = 0,
        ReorderToFront = 0x20000,
        NewTask = 0x10000000,
    }
}
