// Stand-in for the Android host (Mono.Android): java.security.Signature for "SHA1withRSA" (PKCS #1 v1.5), verifying with System.Security.Cryptography.
using System;
using System.IO;
using System.Security.Cryptography;
using Android.Runtime;

namespace Java.Security
{
    [Register("java/security/Signature", DoNotGenerateAcw = true)]
    public class Signature : Java.Lang.Object
    {
        RSA key;
        MemoryStream data;

        Signature()
        {
        }

        public static Signature GetInstance(string algorithm)
        {
            if (!string.Equals(algorithm, "SHA1withRSA", StringComparison.OrdinalIgnoreCase))
                throw new NoSuchAlgorithmException(algorithm + " Signature not available");
            return new Signature();
        }

        public void InitVerify(IPublicKey publicKey)
        {
            var rsa = publicKey as RsaPublicKey;
            if (rsa == null)
                throw new InvalidKeyException("not an RSA public key");
            key = rsa.Key;
            data = new MemoryStream();
        }

        public void Update(byte[] input)
        {
            if (key == null)
                throw new SignatureException("object not initialized for verification");
            data.Write(input, 0, input.Length);
        }

        /// <summary>Checks the signature over the bytes given since InitVerify, then starts over.</summary>
        public bool Verify(byte[] signature)
        {
            if (key == null)
                throw new SignatureException("object not initialized for verification");
            var signed = data.ToArray();
            data = new MemoryStream();
            return key.VerifyData(signed, signature, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
        }
    }
}
