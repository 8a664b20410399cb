// Stand-in for the Android host (Mono.Android): java.security.NoSuchAlgorithmException, an algorithm the host doesn't provide.
using Android.Runtime;

namespace Java.Security
{
    [Register("java/security/NoSuchAlgorithmException", DoNotGenerateAcw = true)]
    public class NoSuchAlgorithmException : Java.Lang.Exception
    {
        public NoSuchAlgorithmException(string message) : base(message)
        {
        }
    }
}
