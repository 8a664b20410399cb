namespace Slots.Common.Plugin.Model.Round
{
    /// <summary>
    /// GameService.pickBonus: the round the pick was made in, what it won, the bonus game's win so
    /// far, whether that was its last round (the total then paid) and the balance after it.
    /// </summary>
    public class BonusRoundResult
    {
        public int round { get; set; }
        public long win { get; set; }
        public long totalWin { get; set; }
        public bool finished { get; set; }
        public long balance { get; set; }
    }
}
