namespace BrivaRix.Common.Stages.Lobby.DailyBonus
{
    /// <summary>
    /// Outcome of the daily bonus wheel: the coins won and whether the player asked to share them.
    /// </summary>
    public class DailyBonusSubStageResult : StageResultWithException
    {
        public bool Success { get; set; }
        public long BonusAmount { get; set; }
        public bool ShareInSocialNetwork { get; set; }
    }
}
