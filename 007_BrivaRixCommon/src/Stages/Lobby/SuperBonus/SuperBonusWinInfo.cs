/*
 * Plain data holder for a super bonus win: the amount and multiplier segments and values, win
 * totals, and a popup flag.
 */
namespace BrivaRix.Common.Stages.Lobby.SuperBonus
{
    public class SuperBonusWinInfo
    {
        public int AmountSegmentId { get; set; }
        public int MultiplierSegmentId { get; set; }
        public long TotalWinAmount { get; set; }
        public long SuperBonusAmount { get; set; }
        public int Amount { get; set; }
        public int Multiplier { get; set; }
        public bool ShowInfoPopup { get; set; }
    }
}
