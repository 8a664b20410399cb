// Stand-in for the Android host (Mono.Android): java.security.spec.InvalidKeySpecException, key bytes that don't make a key.
using Android.Runtime;

namespace Java.Security.Spec
{
    [Register("java/security/spec/InvalidKeySpecException", DoNotGenerateAcw = true)]
    public class InvalidKeySpecException : Java.Lang.Exception
    {
        public InvalidKeySpecException(string message) : base(message)
        {
        }
    }
}
