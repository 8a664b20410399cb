// Stand-in for the Android host (Mono.Android): android.net.http.SslError, what a web view reports of a bad certificate.
using Android.Runtime;

namespace Android.Net.Http
{
    [Register("android/net/http/SslError", DoNotGenerateAcw = true)]
    public class SslError : Java.Lang.Object
    {
    }
}
