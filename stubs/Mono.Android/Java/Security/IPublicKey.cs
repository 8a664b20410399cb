// Stand-in for the Android host (Mono.Android): java.security.PublicKey.
using Android.Runtime;

namespace Java.Security
{
    [Register("java/security/PublicKey", "", "Java.Security.IPublicKeyInvoker")]
    public interface IPublicKey : IJavaObject
    {
    }
}
