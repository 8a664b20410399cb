using System.Threading.Tasks;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.Plugin;
using BrivaRix.Common.Stages.Slot;
using BrivaRix.Common.Stages.Transitions.Manager;

namespace BrivaRix.Common.Stages.Transitions
{
    /// <summary>
    /// Back in the lobby from a slot or plugin game: raises the return-to-lobby event, which may
    /// trigger a personal offer.
    /// </summary>
    public class FromSlotsToLobbyTransition : TransitionBase
    {
        private readonly ApplicationEventsAggregator _applicationEventsAggregator;

        public FromSlotsToLobbyTransition(ApplicationEventsAggregator applicationEventsAggregator)
        {
            _applicationEventsAggregator = applicationEventsAggregator;
        }

        public override bool Matches(StageBase from, StageBase to)
        {
            return (from is SlotStage || from is PluginStage) && to is LobbyStage;
        }

        public override async Task Run()
        {
            await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.ReturnToLobbyFromSlots);
        }
    }
}
