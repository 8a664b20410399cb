// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: a token a session opens with.
using System.Collections.Generic;
using Java.Util;

namespace Xamarin.Facebook
{
    public class AccessToken : Java.Lang.Object
    {
        AccessToken(string token, Date expirationTime, IList<string> permissions)
        {
            Token = token;
            ExpirationTime = expirationTime;
            Permissions = permissions == null ? new List<string>() : new List<string>(permissions);
        }

        internal string Token { get; }

        internal Date ExpirationTime { get; }

        internal IList<string> Permissions { get; }

        public static AccessToken CreateFromExistingAccessToken(string accessToken, Date expirationTime, Date lastRefreshTime, AccessTokenSource accessTokenSource, IList<string> permissions)
        {
            return new AccessToken(accessToken, expirationTime, permissions);
        }
    }
}
