using Slots.Common.Lobby.Model.Bonus.Info;

namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// Timer info of a collected super bonus, telling whether a paid re-spin is offered.
    /// </summary>
    public class SuperBonusInfo : BonusInfo
    {
        public bool reSpinAvailable { get; set; }
    }
}
