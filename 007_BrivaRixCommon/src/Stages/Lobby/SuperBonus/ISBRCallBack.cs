/*
 * Provides SBR payment callbacks, one per outcome: payment page received or failed, purchase
 * success, error, failed transaction, user cancel, failed verification, respin start and timeout.
 * Each returns a Task.
 */
using System.Threading.Tasks;
using Slots.Common.Payments;
using Slots.Common.Lobby.Model.Payments;

namespace BrivaRix.Common.Stages.Lobby.SuperBonus
{
    public interface ISBRCallBack
    {
        Task OnPaymentPageReceived(PaymentPage response);
        Task OnPaymentPageFailed();
        Task OnPurchaseSuccessful(PaymentInfo response);
        Task OnErrorOccured();
        Task OnTransactionFailed();
        Task OnUserCancelled();
        Task OnVerificationFailed();
        Task OnBuyRespinStarted();
        Task OnTimeElapsed();
    }
}
