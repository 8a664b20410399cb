/*
 * Starts the SBR respin flow from a given state, or cancels it.
 */
using System.Threading.Tasks;

namespace BrivaRix.Common.Stages.Lobby.SuperBonus
{
    public interface ISBRPaymentFlow
    {
        Task StartRespinFlow(ISBRPaymentFlowState flowState);
        void Cancel();
    }
}
