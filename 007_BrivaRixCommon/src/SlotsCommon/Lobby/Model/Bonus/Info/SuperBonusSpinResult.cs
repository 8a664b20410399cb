using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Bonus.Info
{
    /// <summary>
    /// A super bonus spin: the bonus to collect, the segment hit (winId, 1-based), the multiplier index
    /// and the amounts.
    /// </summary>
    public class SuperBonusSpinResult
    {
        public int bonusId { get; set; }
        public int winId { get; set; }
        public int multiplierId { get; set; }
        public List<SuperBonusSegment> bonusSegments { get; set; }
        public List<double> multiplierSegments { get; set; }
        public long megaBonusAmount { get; set; }
        public long totalAmount { get; set; }
        public bool firstTimeSuperBonus { get; set; }
    }
}
