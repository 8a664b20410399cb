// Stand-in for the Android host (Mono.Android): the device defaults a notification uses.
using System;

namespace Android.App
{
    [Flags]
    public enum NotificationDefaults
    {
        Sound = 1,
        Vibrate = 2,
    }
}
