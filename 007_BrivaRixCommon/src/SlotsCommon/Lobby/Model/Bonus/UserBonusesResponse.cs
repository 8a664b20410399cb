using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// The player's bonuses; specialBonusGivenIntervals is the hourly bonus interval in minutes.
    /// </summary>
    public class UserBonusesResponse
    {
        public List<Bonus> userBonuses { get; set; }
        public long specialBonusGivenIntervals { get; set; }
    }
}
