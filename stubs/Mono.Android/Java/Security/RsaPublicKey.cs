// Stand-in for the Android host (Mono.Android): the RSA public key a KeyFactory makes, held by System.Security.Cryptography.
using System.Security.Cryptography;

namespace Java.Security
{
    sealed class RsaPublicKey : Java.Lang.Object, IPublicKey
    {
        internal RsaPublicKey(RSA key)
        {
            Key = key;
        }

        internal RSA Key { get; private set; }
    }
}
