namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// The daily bonus reckoned by the server: the wheel segment hit and its amount, the friends and
    /// house shares, the day multiplier and the total.
    /// </summary>
    public class CollectDailyBonusResponse
    {
        public int segmentId { get; set; }
        public long amount { get; set; }
        public long friendsAmount { get; set; }
        public long houseAmount { get; set; }
        public long housePercent { get; set; }
        public int multiplier { get; set; }
        public long totalAmount { get; set; }
    }
}
