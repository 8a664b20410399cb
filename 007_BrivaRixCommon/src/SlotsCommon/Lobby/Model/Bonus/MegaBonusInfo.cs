using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// The super bonus wheel: amounts on the big circle, multipliers on the little one, and the largest
    /// win.
    /// </summary>
    public class MegaBonusInfo
    {
        public List<double> segments { get; set; }
        public List<double> multipliers { get; set; }
        public long MaxWin { get; set; }
    }
}
