// Stand-in for the Android host (Mono.Android): java.security.SignatureException, a signature engine used out of order.
using Android.Runtime;

namespace Java.Security
{
    [Register("java/security/SignatureException", DoNotGenerateAcw = true)]
    public class SignatureException : Java.Lang.Exception
    {
        public SignatureException(string message) : base(message)
        {
        }
    }
}
