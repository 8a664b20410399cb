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

        /// <summary>The user agent the web view sends: this device's (Build) browser.</summary>
        public string UserAgentString
        {
            get { return "Mozilla/5.0 (Linux; Android " + Android.OS.Build.VERSION.Release + "; " + Android.OS.Build.Model + ") AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Mobile Safari/537.36"; }
        }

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
