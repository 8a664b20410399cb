// Stand-in for the Android host (Mono.Android): the flags of a service start; this host neither redelivers nor retries a start, so it gives none.
using System;

namespace Android.App
{
    [Flags]
    public enum StartCommandFlags
    {
    }
}
