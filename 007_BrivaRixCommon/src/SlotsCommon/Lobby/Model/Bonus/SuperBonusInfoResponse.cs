namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// The super bonus wheel the server offers.
    /// </summary>
    public class SuperBonusInfoResponse
    {
        public MegaBonusInfo megaBonus { get; set; }
    }
}
