namespace Slots.Common.Lobby.Model.Contests.Response
{
    /// <summary>
    /// A running contest as listed for the player: the contest, the player's rank (0-based, -1 when not
    /// ranked) and prize.
    /// </summary>
    public class ContestUserListDto
    {
        public ContestListEntity contestListEntity { get; set; }
        public int rank { get; set; }
        public double prize { get; set; }
    }
}
