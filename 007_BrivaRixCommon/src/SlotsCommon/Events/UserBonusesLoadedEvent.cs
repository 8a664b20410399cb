using Slots.Common.Lobby.Model.Bonus;

namespace Slots.Common.Events
{
    /// <summary>
    /// Sent each time the player's bonuses arrive from the server.
    /// </summary>
    public class UserBonusesLoadedEvent
    {
        public UserBonusesLoadedEvent(UserBonusesResponse response)
        {
            Response = response;
        }

        public UserBonusesResponse Response { get; private set; }
    }
}
