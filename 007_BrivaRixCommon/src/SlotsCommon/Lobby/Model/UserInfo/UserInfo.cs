using System.Collections.Generic;
using System.Linq;
using Slots.Common.Lobby.Model.Bonus.MGAP;

namespace Slots.Common.Lobby.Model.UserInfo
{
    /// <summary>
    /// The player's profile: name, coin balance, daily bonus state, mini-games owed after purchases and
    /// the features (such as the XP multiplier) the server grants.
    /// </summary>
    public class UserInfo
    {
        public string userFirstName { get; set; }
        public long balance { get; set; }
        public long timeTillNextDailyBonus { get; set; }
        public int dailyBonusCounter { get; set; }
        public int dailyBonusMultiplier { get; set; }
        public MgapInfo mgapInfo { get; set; }
        public List<UserFeature> features { get; set; }

        /// <summary>
        /// The first feature of the given kind, or null when the server sent none.
        /// </summary>
        public T GetFeature<T>() where T : UserFeature
        {
            return features == null ? null : features.OfType<T>().FirstOrDefault();
        }
    }
}
