/*
 * Fetches the SBR cost payment page from the lobby service and reports the page or a failure
 * through the flow callbacks. The state then ends the flow by switching to ExitState, whatever the
 * result.
 */
using Slots.Common.Helpers;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Payments;
using System.Threading;
using System.Threading.Tasks;

namespace BrivaRix.Common.Stages.Lobby.SuperBonus
{
    public class CurrencyCostsState : ISBRPaymentFlowState
    {
        private ILobbyService _lobbyService;
        public CurrencyCostsState(ILobbyService lobbyService)
        {
            _lobbyService = lobbyService;
        }

        public async Task Handle(IStateContext paymentFlow, CancellationToken token)
        {
            var result = await GetCurrencyCosts().WithCancellation(token);
            // Only a null page is treated as failure; the token is not checked again here, so a
            // page that arrives is still reported.
            if (result != null)
            {
                await paymentFlow.CallBack.OnPaymentPageReceived(result);
            }
            else
            {
                await paymentFlow.CallBack.OnPaymentPageFailed();
            }
            paymentFlow.RespinFlowState = new ExitState();
        }

        protected Task<PaymentPage> GetCurrencyCosts()
        {
            return _lobbyService.GetSBRCostAsync();
        }
    }
}
