namespace Slots.Common.Lobby.Model.Bonus.Info
{
    /// <summary>
    /// Answer to spinning (or re-spinning) the super bonus.
    /// </summary>
    public class SpinSuperBonusResponse
    {
        public SuperBonusSpinResult spinResultDto { get; set; }
    }
}
