namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// Answer to creating a bonus (the mystery gift): the bonus to collect.
    /// </summary>
    public class CreateBonusResponse
    {
        public Bonus bonus { get; set; }
    }
}
