namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// What the daily bonus wheel pays, as shown on its score bar: set from the server's answer,
    /// with the friends count and shares updated while the screen is open.
    /// </summary>
    public class DailyBonusWinInfo
    {
        public long DailyBonusAmount { get; set; }
        public long FriendsBonusAmount { get; set; }
        public long FriendsCount { get; set; }
        public long HouseBonusAmount { get; private set; }
        public long HousePercent { get; private set; }
        public int Multiplier { get; private set; }
        public int SegmentId { get; private set; }
        public long TotalWinAmount { get; private set; }

        public void SetWinInfo(CollectDailyBonusResponse response)
        {
            SegmentId = response.segmentId;
            DailyBonusAmount = response.amount;
            FriendsBonusAmount = response.friendsAmount;
            HouseBonusAmount = response.houseAmount;
            HousePercent = response.housePercent;
            Multiplier = response.multiplier;
            TotalWinAmount = response.totalAmount;
        }
    }
}
