// Stand-in for the Android host (Mono.Android): the flags of a notification.
using System;

namespace Android.App
{
    [Flags]
    public enum NotificationFlags
    {
        AutoCancel = 16,
    }
}
