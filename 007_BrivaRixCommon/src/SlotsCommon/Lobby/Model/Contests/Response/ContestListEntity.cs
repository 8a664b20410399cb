using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Contests.Response
{
    /// <summary>
    /// A contest instance: its id, the machines it counts, seconds to finish, length, prize pool,
    /// players past the threshold and the level range.
    /// </summary>
    public class ContestListEntity
    {
        public int subContestId { get; set; }
        public List<int> gameSubtypeId { get; set; }
        public double ttf { get; set; }
        public long duration { get; set; }
        public long jackpot { get; set; }
        public int passedEligibilityThreshold { get; set; }
        public int fromLevel { get; set; }
        public int toLevel { get; set; }
    }
}
