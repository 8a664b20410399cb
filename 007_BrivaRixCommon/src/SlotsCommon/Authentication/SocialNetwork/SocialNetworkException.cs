using System;
using Slots.Common.Exceptions;

namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// The social network refused or failed a call: a login or permission the player backed out
    /// of, a post it did not allow, an error it answered. The network's own error is the inner
    /// exception.
    /// </summary>
    public class SocialNetworkException : AppException
    {
        public SocialNetworkException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
