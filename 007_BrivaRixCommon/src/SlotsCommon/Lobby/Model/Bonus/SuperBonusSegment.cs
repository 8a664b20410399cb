namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// One amount segment of the super bonus wheel.
    /// </summary>
    public class SuperBonusSegment
    {
        public int segmentId { get; set; }
        public int value { get; set; }
    }
}
