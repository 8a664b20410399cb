namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// One sector of the daily bonus wheel.
    /// </summary>
    public class DailyBonusSegment
    {
        public int id { get; set; }
        public long winAmount { get; set; }
    }
}
