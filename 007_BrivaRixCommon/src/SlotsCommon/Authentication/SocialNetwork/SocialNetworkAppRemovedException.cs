using System;

namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// The player removed the game from their social network account, so its login no longer
    /// holds.
    /// </summary>
    public class SocialNetworkAppRemovedException : SocialNetworkException
    {
        public SocialNetworkAppRemovedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
