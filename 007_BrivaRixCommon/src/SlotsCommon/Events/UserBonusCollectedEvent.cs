using Slots.Common.Lobby.Model.Bonus;

namespace Slots.Common.Events
{
    /// <summary>
    /// Sent each time a bonus is collected.
    /// </summary>
    public class UserBonusCollectedEvent
    {
        public UserBonusCollectedEvent(CollectBonusResponse response)
        {
            Response = response;
        }

        public CollectBonusResponse Response { get; private set; }
    }
}
