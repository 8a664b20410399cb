// Stand-in for the Android host (Mono.Android): android.webkit.SslErrorHandler, the answer to a bad certificate.
using Android.Runtime;

namespace Android.Webkit
{
    [Register("android/webkit/SslErrorHandler", DoNotGenerateAcw = true)]
    public class SslErrorHandler : Java.Lang.Object
    {
        /// <summary>The page is not loaded.</summary>
        public void Cancel()
        {
        }
    }
}
