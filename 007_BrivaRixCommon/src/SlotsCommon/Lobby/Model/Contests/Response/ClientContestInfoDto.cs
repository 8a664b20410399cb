namespace Slots.Common.Lobby.Model.Contests.Response
{
    /// <summary>
    /// A contest as its standings show it: id, name, prize pool, players past the threshold, the score
    /// threshold, seconds to finish and length.
    /// </summary>
    public class ClientContestInfoDto
    {
        public int subContestId { get; set; }
        public string name { get; set; }
        public long jackpot { get; set; }
        public int passedEligibilityThreshold { get; set; }
        public double eligibilityTh { get; set; }
        public double ttf { get; set; }
        public long duration { get; set; }
    }
}
