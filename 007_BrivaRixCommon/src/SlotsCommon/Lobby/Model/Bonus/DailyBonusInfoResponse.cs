using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// The daily bonus wheel: its segments and the largest amount on it.
    /// </summary>
    public class DailyBonusInfoResponse
    {
        public List<DailyBonusSegment> segments { get; set; }
        public long maxAmount { get; set; }
    }
}
