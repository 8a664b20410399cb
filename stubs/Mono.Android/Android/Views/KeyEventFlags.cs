// Stand-in for the Android host (Mono.Android): key event flags.
using System;

namespace Android.Views
{
    [Flags]
    public enum KeyEventFlags
    {
        FromSystem = 8,
    }
}
