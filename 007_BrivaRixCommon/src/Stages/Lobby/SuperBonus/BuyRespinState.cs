/*
 * Runs the respin purchase step of the payment flow. It tries the purchase up to a configured
 * number of attempts, reports each outcome through the flow callbacks, and then hands the flow to
 * ExitState. BuyRespin subscribes OnPurchased to the payment service's Purchased event while one
 * Buy call is pending. When the event fires, OnPurchased starts a 60-second confirmation timer and
 * a completion source that BuyRespin waits on. The timer and completion source are fields shared
 * by these methods, so one instance should not run Handle concurrently.
 */
using Evtero;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BrivaRix.Common.Stages.Lobby.SuperBonus
{
    public class BuyRespinState : ISBRPaymentFlowState
    {
        private const int TIMES_TO_FAIL = 3;
        private const int TIME_FOR_CONFIRMING = 60000;

        private readonly PaymentService _paymentService;
        private readonly IGameSession _gameSession;
        private readonly TransactionSource _transactionSource;

        private CurrencyInfoBase _currencyInfo;
        private CancellationTokenSource _cancelationTimer;
        private TaskCompletionSource<Unit> _callbackComplete;
        private ISBRCallBack _callback;
        private int _purchaseFailCounter;



        /// <summary>
        /// timesToFail is the total number of attempts: with the default 3, Buy runs at most three
        /// times, and with 0 the loop is skipped and no failure callback is sent.
        /// </summary>
        public BuyRespinState(PaymentService paymentService, IGameSession gameSession, CurrencyInfoBase curInfo, TransactionSource trSource = TransactionSource.BuySB, int timesToFail = TIMES_TO_FAIL)
        {
            _paymentService = paymentService;
            _gameSession = gameSession;
            _purchaseFailCounter = timesToFail;
            _currencyInfo = curInfo;
            _transactionSource = trSource;
        }

        public async Task Handle(IStateContext paymentFlow, CancellationToken token)
        {
            _callback = paymentFlow.CallBack;
            await paymentFlow.CallBack.OnBuyRespinStarted();
            var isFailed = false;
            for (var i = 0; i < _purchaseFailCounter; i++)
            {
                // Reset on each attempt, so only the last attempt decides whether
                // OnTransactionFailed is sent.
                isFailed = false;

                var result = await BuyRespin(paymentFlow.CallBack).WithCancellation(token); 

                // A cancelled flow breaks here with isFailed still false, so it exits without any
                // outcome callback or OnTransactionFailed.
                if (token.IsCancellationRequested)
                    break;

                // Success, Verified, Cancelled and the two verification errors end the loop
                // without a retry; any other result, or null, counts as a failed attempt.
                if (result != null)
                {
                    if (result.Status == PaymentStatusV2.Success || result.Status == PaymentStatusV2.Verified)
                    {
                        await paymentFlow.CallBack.OnPurchaseSuccessful(result);
                    }
                    else if (result.Status == PaymentStatusV2.Cancelled)
                    {
                        await paymentFlow.CallBack.OnUserCancelled();
                    }
                    else if (result.Error == PaymentError.VerificationFailed || result.Error == PaymentError.EmptyPaymentResult)
                    {
                        await paymentFlow.CallBack.OnVerificationFailed();
                    }
                    else
                    {
                        isFailed = true;
                    }
                }
                else
                {
                    isFailed = true;
                }

                if (!isFailed)
                    break;

                // Sent after every failed attempt, including the last; three failures give three
                // OnErrorOccured calls and then one OnTransactionFailed.
                await paymentFlow.CallBack.OnErrorOccured();
                if (token.IsCancellationRequested)
                    break;
            }

            if (isFailed)
            {
                await paymentFlow.CallBack.OnTransactionFailed();
            }

            paymentFlow.RespinFlowState = new ExitState();
        }

        protected async Task<PaymentInfo> BuyRespin(ISBRCallBack callBacks)
        {
            // Subscribed before Buy so that a Purchased event raised while Buy is pending starts
            // the confirmation timer.
            _paymentService.Purchased += OnPurchased;

            var payment = await _paymentService.Buy(ProductType.SBRRespin, _currencyInfo, _transactionSource, PaymentType.Bonus, _gameSession.ClientType, _gameSession.SessionInfo.userDbId);
            // Cancelling the timer when Buy returns makes OnPurchased's delay throw, which
            // completes the source without calling OnTimeElapsed.
            if (_cancelationTimer != null)
                _cancelationTimer.Cancel();

            _paymentService.Purchased -= OnPurchased;
            // Waits for OnPurchased to finish, so OnTimeElapsed cannot overlap the outcome
            // callbacks or the next attempt; a source already completed by an earlier attempt is
            // skipped.
            if (_callbackComplete != null && !_callbackComplete.Task.IsCompleted)
                await _callbackComplete.Task;
            return payment;

        }

        private async void OnPurchased()
        {
            // Unsubscribing first means this handler runs at most once per BuyRespin subscription.
            _paymentService.Purchased -= OnPurchased;
            _callbackComplete = new TaskCompletionSource<Unit>();
            _cancelationTimer = new CancellationTokenSource();
            try
            {
                await Task.Delay(TIME_FOR_CONFIRMING, _cancelationTimer.Token);
            }
            catch (OperationCanceledException)
            {
                _callbackComplete.SetResult(default(Unit));
                return;
            }

            // A delay that ran to the end means 60 seconds passed after Purchased while Buy was
            // still pending.
            if (_cancelationTimer.IsCancellationRequested == false)
            {
                await _callback.OnTimeElapsed();
            }
            _callbackComplete.SetResult(default(Unit));
        }
    }
}
