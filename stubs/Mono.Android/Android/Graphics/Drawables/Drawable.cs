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

        /// <summary>A blank drawable: the art does not ship, so a drawable resource is one of these.</summary>
        internal Drawable()
        {
        }

        /// <summary>-1: a blank drawable has no size of its own, as on Android.</summary>
        public virtual int IntrinsicWidth
        {
            get { return -1; }
        }
    }
}
