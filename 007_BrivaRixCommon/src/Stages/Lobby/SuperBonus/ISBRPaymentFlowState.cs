/*
 * Handles one step of the SBR payment flow, run with a context and a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BrivaRix.Common.Stages.Lobby.SuperBonus
{
    public interface ISBRPaymentFlowState
    {
        Task Handle(IStateContext stateContext, CancellationToken token);
    }
}
