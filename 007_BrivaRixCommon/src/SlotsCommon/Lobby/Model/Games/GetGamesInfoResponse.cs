using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Games
{
    /// <summary>
    /// The games the server offers, by game type.
    /// </summary>
    public class GetGamesInfoResponse
    {
        public List<GameType> games { get; set; }
    }
}
