namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// Answer to collecting the gradual bonus: the coins it paid.
    /// </summary>
    public class CollectGradualBonusResponse
    {
        public long bonusAmount { get; set; }
    }
}
