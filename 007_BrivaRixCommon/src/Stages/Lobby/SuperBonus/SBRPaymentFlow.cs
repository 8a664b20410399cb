/*
 * Drives the respin payment state machine. Starting from a given state, it calls the current
 * state's Handle until RespinFlowState becomes an ExitState. Cancel signals the single token
 * passed to every state.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BrivaRix.Common.Stages.Lobby.SuperBonus
{
    public class SBRPaymentFlow : ISBRPaymentFlow, IStateContext
    {
        private CancellationTokenSource _tokenSource;
        public SBRPaymentFlow(ISBRCallBack callBacks)
        {
            CallBack = callBacks;
            _tokenSource = new CancellationTokenSource();
        }

        public ISBRPaymentFlowState RespinFlowState { get; set; }
        public ISBRCallBack CallBack { get; set; }

        public async Task StartRespinFlow(ISBRPaymentFlowState startState)
        {
            RespinFlowState = startState;
            // A state that never replaces RespinFlowState gets handled again, indefinitely.
            while (!(RespinFlowState is ExitState))
            {
                await RespinFlowState.Handle(this, _tokenSource.Token);
            }
        }

        public void Cancel()
        {
            _tokenSource.Cancel();
        }
    }
}
