using System;

namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// The social network could not be reached.
    /// </summary>
    public class SocialNetworkNoInternetException : SocialNetworkException
    {
        public SocialNetworkNoInternetException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
