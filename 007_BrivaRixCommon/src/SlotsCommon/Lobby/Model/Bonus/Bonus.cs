using Slots.Common.Lobby.Model.Bonus.Info;

namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// A bonus the server holds for the player: hourly (SPECIAL_BONUS), super bonus spins (MEGA_BONUS,
    /// RESPIN_MEGABONUS), mystery gift, compensation or social reward, with its value and, for timed
    /// kinds, its timer info.
    /// </summary>
    public class Bonus
    {
        public int bonusId { get; set; }
        public string bonusType { get; set; }
        public long bonusValue { get; set; }
        public BonusInfo bonusInfo { get; set; }
    }
}
