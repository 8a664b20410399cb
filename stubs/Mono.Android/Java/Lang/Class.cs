// Stand-in for the Android host (Mono.Android): java.lang.Class.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        Class(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
