namespace Slots.Common.Lobby.Model.UserInfo
{
    /// <summary>
    /// State of a user feature: Enabled can be bought, Activated is running, Usable is granted for free
    /// and not yet started.
    /// </summary>
    public enum FeatureStatus
    {
        Enabled,
        Activated,
        Usable
    }
}
