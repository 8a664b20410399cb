// Stand-in for the Android host (Mono.Android): wraps a callback a binding hands to Java.
using System;

namespace Android.Runtime
{
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }
}
