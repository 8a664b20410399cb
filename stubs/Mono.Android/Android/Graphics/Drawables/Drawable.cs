// Stand-in for the Android host (Mono.Android): android.graphics.drawable.Drawable.
using System;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
    [Register("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
    public class Drawable : Java.Lang.Object
    {
        protected Drawable(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
