// Stand-in for the Android host (Mono.Android): android.webkit.WebView. There is no web engine on this host: a page loads blank, its client hearing it start and finish.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Webkit
{
    [Register("android/webkit/WebView", DoNotGenerateAcw = true)]
    public class WebView : ViewGroup
    {
        readonly WebSettings settings = new WebSettings();
        WebViewClient client = new WebViewClient();

        protected WebView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public WebView(Context context) : base(context)
        {
        }

        public WebSettings Settings
        {
            get { return settings; }
        }

        public string Url { get; private set; }

        public void SetWebViewClient(WebViewClient client)
        {
            this.client = client ?? new WebViewClient();
        }

        public void LoadUrl(string url)
        {
            Url = url;
            client.OnPageStarted(this, url, null);
            client.OnPageFinished(this, url);
        }

        public void StopLoading()
        {
        }
    }
}
