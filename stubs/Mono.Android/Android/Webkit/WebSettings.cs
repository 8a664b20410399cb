// Stand-in for the Android host (Mono.Android): android.webkit.WebSettings, a web view's settings; with no web engine they change nothing.
using Android.Runtime;

namespace Android.Webkit
{
    [Register("android/webkit/WebSettings", DoNotGenerateAcw = true)]
    public class WebSettings : Java.Lang.Object
    {
        internal WebSettings()
        {
        }

        public bool JavaScriptEnabled { get; set; }

        public CacheModes CacheMode { get; set; }

        public void SetRenderPriority(RenderPriority priority)
        {
        }

        public enum RenderPriority
        {
            Normal = 0,
            High = 1,
            Low = 2,
        }
    }
}
