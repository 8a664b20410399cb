namespace Slots.Common.Lobby.Model.UserInfo
{
    /// <summary>
    /// The double-XP feature: its status and, while it runs, the milliseconds left.
    /// </summary>
    public class XPMultiplier : UserFeature
    {
        public long timeToEnd { get; set; }
    }
}
