namespace Slots.Common.Lobby.Model.Bonus.MGAP
{
    /// <summary>
    /// Answer to the mini-game-after-purchase status request.
    /// </summary>
    public class MgapStatusResponse
    {
        public MgapInfo mgapInfo { get; set; }
    }
}
