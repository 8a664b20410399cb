// Stand-in for the Android host (Mono.Android): android.webkit.WebView.
using System;
using Android.Runtime;

namespace Android.Webkit
{
    [Register("android/webkit/WebView", DoNotGenerateAcw = true)]
    public class WebView : Java.Lang.Object
    {
        protected WebView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
