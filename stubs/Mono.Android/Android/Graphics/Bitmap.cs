// Stand-in for the Android host (Mono.Android): android.graphics.Bitmap.
using System;
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
        Bitmap(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
