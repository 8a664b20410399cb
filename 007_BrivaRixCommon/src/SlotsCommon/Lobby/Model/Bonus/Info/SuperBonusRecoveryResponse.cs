namespace Slots.Common.Lobby.Model.Bonus.Info
{
    /// <summary>
    /// Whether a bought super bonus re-spin waits to be played.
    /// </summary>
    public class SuperBonusRecoveryResponse
    {
        public bool respinRecover { get; set; }
    }
}
