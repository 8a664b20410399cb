using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Contests.Response
{
    /// <summary>
    /// A contest's standings: the contest, the player, the top scores, the players around the player
    /// and the share of the pool each prize place gets.
    /// </summary>
    public class ContestInfoResponseDto
    {
        public ClientContestInfoDto clientContestInfoDto { get; set; }
        public UserInfoDto userInfoDto { get; set; }
        public List<UserInfoDto> highScores { get; set; }
        public List<UserInfoDto> prevUsers { get; set; }
        public List<UserInfoDto> nextUsers { get; set; }
        public List<double> prizesDistribution { get; set; }

        /// <summary>
        /// The prize of a 0-based rank: its share of the pool, or 0 outside the prize places.
        /// </summary>
        public double GetPrize(int rank)
        {
            if (prizesDistribution == null || clientContestInfoDto == null || rank < 0 || rank >= prizesDistribution.Count)
                return 0;
            return clientContestInfoDto.jackpot * prizesDistribution[rank];
        }
    }
}
