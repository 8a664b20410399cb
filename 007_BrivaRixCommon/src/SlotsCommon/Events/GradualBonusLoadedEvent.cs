using Slots.Common.Lobby.Model.Bonus;

namespace Slots.Common.Events
{
    /// <summary>
    /// Sent each time the gradual bonus arrives from the server.
    /// </summary>
    public class GradualBonusLoadedEvent
    {
        public GradualBonusLoadedEvent(GradualBonusInfoResponse response)
        {
            Response = response;
        }

        public GradualBonusInfoResponse Response { get; private set; }
    }
}
