/*
 * Terminal state: SBRPaymentFlow's loop stops when it sees this type, so Handle completes
 * immediately.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BrivaRix.Common.Stages.Lobby.SuperBonus
{
    public class ExitState : ISBRPaymentFlowState
    {
        public Task Handle(IStateContext stateContext, CancellationToken token)
        {
            return Task.FromResult(0);
        }
    }
}
