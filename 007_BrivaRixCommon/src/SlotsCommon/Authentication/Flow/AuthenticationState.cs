namespace Slots.Common.Authentication.Flow
{
    /// <summary>
    /// How the player is logged in: not at all, as a guest of this device, or with the social
    /// network. The other names the screens use stand for one of these.
    /// </summary>
    public enum AuthenticationState
    {
        NotLogged,
        Anonym,
        Authenticated,

        Guest = Anonym,
        Internal = Anonym,
        SAFlow = Anonym,
        NonAuthenticated = Anonym,

        SocialNetwork = Authenticated,
        Social = Authenticated,
        SocialConnection = Authenticated,
        Connected = Authenticated,
        FullAccount = Authenticated,
        FullProfile = Authenticated,
        UserLoggedIn = Authenticated,
        LoggedIn = Authenticated
    }
}
