// Stand-in for the Android host (Mono.Android): android.content.pm.Signature, a package's signing certificate.
using System;
using Android.Runtime;

namespace Android.Content.PM
{
    [Register("android/content/pm/Signature", DoNotGenerateAcw = true)]
    public class Signature : Java.Lang.Object
    {
        readonly byte[] signature;

        public Signature(byte[] signature)
        {
            this.signature = (byte[])signature.Clone();
        }

        public byte[] ToByteArray()
        {
            return (byte[])signature.Clone();
        }

        /// <summary>The certificate as lower-case hex text.</summary>
        public string ToCharsString()
        {
            return Convert.ToHexString(signature).ToLowerInvariant();
        }
    }
}
