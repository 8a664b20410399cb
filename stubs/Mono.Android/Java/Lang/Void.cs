// Stand-in for the Android host (Mono.Android): java.lang.Void.
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Void", DoNotGenerateAcw = true)]
    public sealed class Void : Object
    {
        Void(System.IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
