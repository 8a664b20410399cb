using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Contests.Response
{
    /// <summary>
    /// A finished contest the player won a prize in.
    /// </summary>
    public class WinningHistoryItemDto
    {
        public int contestInstanceId { get; set; }
        public List<int> gameSubType { get; set; }
        public int rank { get; set; }
        public double prize { get; set; }
        /// <summary>
        /// When the contest ended, in milliseconds from 1970 (UTC).
        /// </summary>
        public long contestEndTs { get; set; }
    }
}
