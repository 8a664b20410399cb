// Stand-in for the Android host (Mono.Android): the flags of Context.BindService.
using System;

namespace Android.Content
{
    [Flags]
    public enum Bind
    {
        AutoCreate = 1,
    }
}
