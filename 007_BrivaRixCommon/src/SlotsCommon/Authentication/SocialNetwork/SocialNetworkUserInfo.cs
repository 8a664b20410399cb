namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// The player's social network profile, as the login sends it to the server.
    /// </summary>
    public class SocialNetworkUserInfo
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Country { get; set; }
        public int GameFriendsCount { get; set; }
    }
}
