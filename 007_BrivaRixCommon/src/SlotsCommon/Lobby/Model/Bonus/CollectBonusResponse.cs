using Slots.Common.Lobby.Model.Bonus.Info;

namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// Answer to collecting a bonus: the bonus collected (status SUCCESSFUL when it paid), the next
    /// timer for timed kinds and the balance after it.
    /// </summary>
    public class CollectBonusResponse
    {
        public int bonusId { get; set; }
        public string bonusType { get; set; }
        public long bonusValue { get; set; }
        public BonusInfo bonusInfo { get; set; }
        public string bonusOperationStatus { get; set; }
        public long balance { get; set; }
    }
}
