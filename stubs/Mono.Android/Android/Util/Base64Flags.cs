// Stand-in for the Android host (Mono.Android): the flags of android.util.Base64.
using System;

namespace Android.Util
{
    [Flags]
    public enum Base64Flags
    {
        Default = 0,
    }
}
