// Stand-in for the Android host (Mono.Android): java.security.spec.X509EncodedKeySpec, a public key in its X.509 (SubjectPublicKeyInfo) encoding.
using Android.Runtime;

namespace Java.Security.Spec
{
    [Register("java/security/spec/X509EncodedKeySpec", DoNotGenerateAcw = true)]
    public class X509EncodedKeySpec : Java.Lang.Object, IKeySpec
    {
        readonly byte[] encodedKey;

        public X509EncodedKeySpec(byte[] encodedKey)
        {
            this.encodedKey = encodedKey;
        }

        public byte[] GetEncoded()
        {
            return encodedKey;
        }
    }
}
