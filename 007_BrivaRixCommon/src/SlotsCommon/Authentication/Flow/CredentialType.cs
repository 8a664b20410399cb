namespace Slots.Common.Authentication.Flow
{
    /// <summary>
    /// What the player logs in with: this device's guest account or the social network.
    /// </summary>
    public enum CredentialType
    {
        Guest,
        Facebook
    }
}
