namespace Slots.Common.Lobby.Model.Messages
{
    /// <summary>
    /// One reward of a mini-game after purchase: COINS (with its amount) or DOUBLE_XP; rewardValue is
    /// the number shown.
    /// </summary>
    public class MGapReward
    {
        public string rewardType { get; set; }
        public string rewardValue { get; set; }
        public long coinsAmount { get; set; }
    }
}
