// Stand-in for the Android host (Mono.Android): java.security.KeyFactory for "RSA", decoding keys with System.Security.Cryptography.
using System;
using System.Security.Cryptography;
using Android.Runtime;
using Java.Security.Spec;

namespace Java.Security
{
    [Register("java/security/KeyFactory", DoNotGenerateAcw = true)]
    public class KeyFactory : Java.Lang.Object
    {
        KeyFactory()
        {
        }

        public static KeyFactory GetInstance(string algorithm)
        {
            if (!string.Equals(algorithm, "RSA", StringComparison.OrdinalIgnoreCase))
                throw new NoSuchAlgorithmException(algorithm + " KeyFactory not available");
            return new KeyFactory();
        }

        public IPublicKey GeneratePublic(IKeySpec keySpec)
        {
            var encoded = keySpec as X509EncodedKeySpec;
            if (encoded == null)
                throw new InvalidKeySpecException("Only X509EncodedKeySpec is supported");
            var bytes = encoded.GetEncoded();
            var key = RSA.Create();
            try
            {
                int read;
                key.ImportSubjectPublicKeyInfo(bytes, out read);
            }
            catch (CryptographicException e)
            {
                key.Dispose();
                throw new InvalidKeySpecException(e.Message);
            }
            return new RsaPublicKey(key);
        }
    }
}
