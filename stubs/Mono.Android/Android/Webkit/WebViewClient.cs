// Stand-in for the Android host (Mono.Android): android.webkit.WebViewClient.
using System;
using Android.Runtime;

namespace Android.Webkit
{
    [Register("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient()
        {
        }

        protected WebViewClient(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
