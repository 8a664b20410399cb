namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// The player's social network profile as the game keeps it in the user settings.
    /// </summary>
    public class SocialNetworkUserInfo
    {
        public string Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Null when the network does not tell it.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// How many of the player's friends play the game, as last counted.
        /// </summary>
        public int GameFriendsCount { get; set; }
    }
}
