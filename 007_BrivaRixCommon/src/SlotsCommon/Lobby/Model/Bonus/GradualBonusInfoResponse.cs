namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// The gradual bonus: coins per interval, intervals filled so far and seconds until the next one.
    /// </summary>
    public class GradualBonusInfoResponse
    {
        public long amount { get; set; }
        public int totalInterval { get; set; }
        public long timeToEnd { get; set; }
    }
}
