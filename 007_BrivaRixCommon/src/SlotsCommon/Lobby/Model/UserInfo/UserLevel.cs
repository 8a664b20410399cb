namespace Slots.Common.Lobby.Model.UserInfo
{
    /// <summary>
    /// The player's level, experience and the experience bounds of the current level (seconds and
    /// amounts as the server counts them).
    /// </summary>
    public class UserLevel
    {
        public int level { get; set; }
        public long experience { get; set; }
        public long prevLevelExperience { get; set; }
        public long nextLevelExperience { get; set; }
        public long nextLevelReward { get; set; }
        public long coinsGiftTotalAmount { get; set; }
    }
}
