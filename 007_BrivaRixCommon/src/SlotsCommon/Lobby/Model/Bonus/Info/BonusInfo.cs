namespace Slots.Common.Lobby.Model.Bonus.Info
{
    /// <summary>
    /// Timer info of a bonus: seconds until it can be collected and how many hourly bonuses were taken
    /// in the current super bonus cycle.
    /// </summary>
    public class BonusInfo
    {
        public long timeToNextBonus { get; set; }
        public int specialBonusCounter { get; set; }
    }
}
