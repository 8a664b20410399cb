// Stand-in for the Android host (Mono.Android): java.security.MessageDigest, over .NET's hash algorithms.
using System.Security.Cryptography;
using Android.Runtime;

namespace Java.Security
{
    [Register("java/security/MessageDigest", DoNotGenerateAcw = true)]
    public class MessageDigest : Java.Lang.Object
    {
        readonly IncrementalHash hash;

        MessageDigest(IncrementalHash hash)
        {
            this.hash = hash;
        }

        /// <summary>"SHA" (SHA-1).</summary>
        public static MessageDigest GetInstance(string algorithm)
        {
            switch (algorithm.ToUpperInvariant())
            {
                case "SHA":
                case "SHA1":
                case "SHA-1":
                    return new MessageDigest(IncrementalHash.CreateHash(HashAlgorithmName.SHA1));
                default:
                    throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
            }
        }

        public void Update(byte[] input)
        {
            hash.AppendData(input);
        }

        /// <summary>The digest of what was put in; the digest starts over.</summary>
        public byte[] Digest()
        {
            return hash.GetHashAndReset();
        }
    }
}
