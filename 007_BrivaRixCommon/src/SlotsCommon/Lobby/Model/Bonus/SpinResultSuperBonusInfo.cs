using Slots.Common.Lobby.Model.Bonus.Info;

namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// Info of a super bonus that was spun but not collected: the spin to show again.
    /// </summary>
    public class SpinResultSuperBonusInfo : BonusInfo
    {
        public SuperBonusSpinResult spinResultDto { get; set; }
    }
}
