using System.Threading.Tasks;
using BrivaRix.Common.Stages.PreLobby;
using BrivaRix.Common.Stages.Transitions.Manager;

namespace BrivaRix.Common.Stages.Transitions
{
    /// <summary>
    /// Once any stage but the pre-lobby runs, the deep links that came in meanwhile are handled
    /// there.
    /// </summary>
    public class FromAnywhereToAnywhereExceptPrelobbyTransition : TransitionBase
    {
        private readonly DeeplinkController _deeplinkController;

        public FromAnywhereToAnywhereExceptPrelobbyTransition(DeeplinkController deeplinkController)
        {
            _deeplinkController = deeplinkController;
        }

        public override bool Matches(StageBase from, StageBase to)
        {
            return !(to is PreLobbyStage);
        }

        public override Task Run()
        {
            _deeplinkController.ProcessDeeplinks();
            return Task.CompletedTask;
        }
    }
}
