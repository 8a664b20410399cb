using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// The player's bonuses; specialBonusGivenIntervals is the hourly bonus interval in minutes.
    /// </summary>
    public class UserBonusesResponse
    {
        public List<Bonus> userBonuses { get; set; }
        public long specialBonusGivenIntervals { get; set; }

        /// <summary>
        /// The coins the hourly bonus (SPECIAL_BONUS) pays, or 0 when the player holds none.
        /// </summary>
        public long GetSpecialBonusValue()
        {
            var bonus = userBonuses == null ? null : userBonuses.FirstOrDefault(b => b.bonusType == "SPECIAL_BONUS");
            return bonus == null ? 0 : bonus.bonusValue;
        }
    }
}
