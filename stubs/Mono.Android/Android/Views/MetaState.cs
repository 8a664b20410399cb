// Stand-in for the Android host (Mono.Android): the meta keys held during an input event.
using System;

namespace Android.Views
{
    [Flags]
    public enum MetaState
    {
        None = 0,
    }
}
