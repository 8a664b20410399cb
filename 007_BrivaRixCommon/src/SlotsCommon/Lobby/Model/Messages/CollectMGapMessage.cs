using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Messages
{
    /// <summary>
    /// A played mini-game after purchase: the rewards on its board and the index of the one won.
    /// </summary>
    public class CollectMGapMessage
    {
        public List<MGapReward> rewards { get; set; }
        public int winRewardIndex { get; set; }
    }
}
