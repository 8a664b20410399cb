// Stand-in for the Android host (Mono.Android): java.security.spec.KeySpec, the material a KeyFactory makes a key from.
using Android.Runtime;

namespace Java.Security.Spec
{
    [Register("java/security/spec/KeySpec", "", "Java.Security.Spec.IKeySpecInvoker")]
    public interface IKeySpec : IJavaObject
    {
    }
}
