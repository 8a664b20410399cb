// Stand-in for the Android host (Mono.Android): android.os.Bundle.
using System;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : Java.Lang.Object
    {
        Bundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Bundle()
        {
        }
    }
}
