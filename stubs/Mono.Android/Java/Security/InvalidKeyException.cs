// Stand-in for the Android host (Mono.Android): java.security.InvalidKeyException, a key an engine can't use.
using Android.Runtime;

namespace Java.Security
{
    [Register("java/security/InvalidKeyException", DoNotGenerateAcw = true)]
    public class InvalidKeyException : Java.Lang.Exception
    {
        public InvalidKeyException(string message) : base(message)
        {
        }
    }
}
