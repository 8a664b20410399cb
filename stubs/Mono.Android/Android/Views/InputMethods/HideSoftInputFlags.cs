// Stand-in for the Android host (Mono.Android): how a soft keyboard is hidden.
using System;

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
    }
}
