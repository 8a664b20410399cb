using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Games
{
    /// <summary>
    /// A game type (id 1 holds the slot machines) and its machines.
    /// </summary>
    public class GameType
    {
        public int id { get; set; }
        public List<GameSubType> subGames { get; set; }
        /// <summary>
        /// The experience a coin bet on its machines gives.
        /// </summary>
        public double experienceMultiplier { get; set; }
    }
}
