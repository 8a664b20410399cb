/*
 * Runs the pay-to-replay offer for a finished bonus game. It prepares payments, loads the replay
 * price, shows a popup, reports the user's choice through events, and then completes the stage
 * with a result. Initialize must be called before the stage runs, because the popup, the share
 * event and the purchase all read the values it stores. When the user buys, BuyReplayBonusGame
 * works on state shared with OnRun: it cancels _closePopupCts and sets _payToReplayBought, and
 * that flag becomes part of the final result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using NLog;
using Plugin;
using Plugin.Common.Minigame;
using Plugin.MiniGame;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;

namespace BrivaRix.Common.Stages.PayToReplay
{
    public class PayToReplaySubStage : BuyThroughPaymentPageSubStage<StageParamsBase, PayToReplaySubStageResult>
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly ScreenFactory _screenFactory;
        private readonly LobbyService _lobbyService;
        private readonly PaymentService _paymentService;
        private readonly RequestFacade _requestFacade;
        private readonly GameSession _gameSession;

        /// <summary>
        /// Created in InitializePaymentServiceAbstract and returned by Screen, so Screen is null
        /// until that method has run.
        /// </summary>
        private BuyPayToReplayPopup _popup;
        /// <summary>
        /// Created for each showing of the popup so that a successful purchase or OnUnload can
        /// cancel the modal wait. It is reset to null in OnRun's finally block.
        /// </summary>
        private CancellationTokenSource _closePopupCts;
        /// <summary>
        /// Set to true only when a payment returns Success or Duplicate, and passed as the second
        /// argument of the stage result.
        /// </summary>
        private bool _payToReplayBought = false;
        private CurrencyInfoBase _payToReplayCurrencyInfo;
        private IBonusGamePlugin _bonusGamePlugin;
        private double _winAmount;
        private double _initialBet;
        private int _subGameId;
        private StartParams _startParams;

        public event EventHandler<BonusGameShareEventArgs> ShareBonusGame;
        public event EventHandler<CloseRequestEventArgs> CloseRequest;
        public event EventHandler<CountChangedEventArgs> PointsChanged;

        public PayToReplaySubStage(ApplicationEventsAggregator applicationEventsAggregator,
                                   ScreenFactory screenFactory,
                                   LobbyService lobbyService,
                                   PaymentService paymentService,
                                   RequestFacade requestFacade,
                                   GameSession gameSession,
                                   ISocialService socialService)
            : base(screenFactory,
                   gameSession,
                   applicationEventsAggregator,
                   socialService)
        {
            _lobbyService = lobbyService;
            _paymentService = paymentService;
            _screenFactory = screenFactory;
            _requestFacade = requestFacade;
            _gameSession = gameSession;
        }

        public void Initialize(IBonusGamePlugin bonusGamePlugin, double winAmount, double intialBet, int subGameId, StartParams startParams)
        {
            _bonusGamePlugin = bonusGamePlugin;
            _winAmount = winAmount;
            _initialBet = intialBet;
            _subGameId = subGameId;
            _startParams = startParams;
        }

        /// <summary>
        /// The stage ends by calling CompleteBuyProductStage, not by returning a task, so every
        /// path below must reach one of the two completion calls.
        /// </summary>
        protected override async void OnRun()
        {
            Analytics.Instance.BuyReplayBonusGameOpened();

            // Set only when the popup wait throws TaskCanceledException. A cancellation raised
            // during initialization is caught by the outer handler and leaves it false.
            var userAbortedOrTimeout = false;

            try
            {
                var paymentServiceResult = await InitializePaymentServiceBase();

                if (!paymentServiceResult)
                {
                    var reconnectPopup = await _screenFactory.SomethingWentWrong();
                    await Parent.Screen.ShowModal(reconnectPopup);
                    // On failure the stage completes with (true, false) and returns early, which
                    // skips the completion call at the end of the method.
                    CompleteBuyProductStage(new PayToReplaySubStageResult(true, false));
                    return;
                }

                try
                {
                    _closePopupCts = new CancellationTokenSource();
                    // Passing the token lets BuyReplayBonusGame or OnUnload cancel this modal
                    // wait.
                    var result = await Parent.Screen.ShowModal(_popup, _closePopupCts.Token);
                    switch (result)
                    {
                        case PayToReplayPopupResult.Close:
                            FireCloseRequest(false);
                            break;

                        case PayToReplayPopupResult.CloseAndShare:
                            // Copying the handler to a local means an unsubscribe between the null
                            // check and the call cannot cause a null call. The cast to long drops
                            // the fraction, so a win of 1234.9 is shared as 1234.
                            var bonusShareEvent = ShareBonusGame;
                            if (bonusShareEvent != null)
                            {
                                bonusShareEvent(_bonusGamePlugin, new BonusGameShareEventArgs((long)_winAmount, _subGameId));
                            }
                            FireCloseRequest(true);
                            break;

                        case PayToReplayPopupResult.BuyReplayBonusGame:
                            using (Static.OverlayManager.ShowGlobalOverlay(""))
                                await BuyReplayBonusGame();
                            break;
                    }
                }
                catch (TaskCanceledException)
                {
                    // TaskCanceledException derives from OperationCanceledException, so this inner
                    // handler catches cancellations of the popup, and the outer one catches those
                    // raised during initialization.
                    userAbortedOrTimeout = true;
                    FireCloseRequest(false);
                }
            }
            catch (OperationCanceledException)
            {
                FireCloseRequest(false);
            }
            finally
            {
                _closePopupCts = null;
            }
            // For example, a successful purchase gives (false, true), a plain close gives (false,
            // false), and a cancelled popup gives (true, false).
            CompleteBuyProductStage(new PayToReplaySubStageResult(userAbortedOrTimeout, _payToReplayBought));
        }

        protected override async Task<bool> InitializePaymentServiceAbstract()
        {
            // The overlay is disposed when the method returns or throws, which also covers the
            // popup creation and the price request.
            using (Static.OverlayManager.ShowGlobalOverlay(""))
            {
                var paymentServiceResult = await _paymentService.Initialize();

                // A failed payment initialization is only logged. The popup is still built, and
                // the method still returns true.
                if (!paymentServiceResult)
                {
                    Log.Error("Failed to initialize payment service.");
                }

                _popup = await _screenFactory.BuyPayToReplayPopup();
                // The price request is handed to the request facade together with the parent
                // screen and the stage's CancellationToken.
                var getCurrencyAction = _requestFacade.CallAndRepeatWhileFails(GetPayToReplayCurrencyInfoAsync, Parent.Screen, CancellationToken, true);
                _payToReplayCurrencyInfo = await getCurrencyAction;
                // The popup needs the price, the win amount and the initial bet before OnRun shows
                // it.
                _popup.Initialize(_payToReplayCurrencyInfo, _winAmount, _initialBet);
                return true;
            }
        }

        private async Task<PayToReplayCurrencyInfo> GetPayToReplayCurrencyInfoAsync()
        {
            // The price is requested for the session's client type.
            return await _lobbyService.GetPayToReplayCostAsync(_gameSession.ClientType);
        }

        /// <summary>
        /// Used after a purchase is cancelled or fails. It reports the win amount with a false
        /// flag, then closes without sharing.
        /// </summary>
        private void CloseAndPointChanged()
        {
            PointsChanged(null, new CountChangedEventArgs(_winAmount, false));
            FireCloseRequest(false);
        }

        /// <summary>
        /// isShared is true only on the CloseAndShare path.
        /// </summary>
        private void FireCloseRequest(bool isShared)
        {
            var eventHandler = CloseRequest;

            var closeRequestEventArgs = new CloseRequestEventArgs(isShared);

            if (eventHandler != null)
            {
                eventHandler(this, closeRequestEventArgs);
            }
        }

        private async Task BuyReplayBonusGame()
        {
            Analytics.Instance.BuyReplayBonusGame();
            Log.Debug("BuyReplayBonusGame flow started.");

            PaymentInfo paymentInfo;
            // Buys the replay product at the loaded price for the current client type and user id,
            // with the overlay shown.
            using (Static.OverlayManager.ShowGlobalOverlay(""))
                paymentInfo =
                    await
                    _paymentService.Buy(ProductType.ReplayBonusGame, _payToReplayCurrencyInfo, TransactionSource.PayToReplayProductBuy,
                                        PaymentType.PaymentSys, _gameSession.ClientType, _gameSession.SessionInfo.userDbId);

            Log.Debug("BuyReplayBonusGame flow ended. PaymentStatus = {0}", paymentInfo);

            // A Duplicate status is treated the same as Success, so a purchase already recorded still
            // grants the replay.
            if (paymentInfo.Status == PaymentStatusV2.Success || paymentInfo.Status == PaymentStatusV2.Duplicate)
            {
                _payToReplayBought = true;

                if (_closePopupCts != null)
                {
                    // The purchase succeeded, so any modal still waiting on this token is
                    // cancelled and the field is cleared.
                    _closePopupCts.Cancel();
                    _closePopupCts = null;
                }

                // Success is reported on the parent screen, while failures are reported on the
                // popup further below.
                await ProcessPaymentStatus(Parent.Screen, paymentInfo, false);

                // Unlike FireCloseRequest, these arguments carry _startParams so that the listener
                // receives what it needs to start the replay.
                var closeRequestEventArgs = new CloseRequestEventArgs(false);
                closeRequestEventArgs.StartParams = _startParams;
                CloseRequest(this, closeRequestEventArgs);
              
                Log.Debug("BuyReplayBonusGame flow ended successfully.");
                // Math.Round uses banker's rounding by default, so a cost of 4.5 is reported as 4
                // and a cost of 5.5 as 6.
                Analytics.Instance.BuyReplayBonusGameOk(paymentInfo.ProductCost, (int)Math.Round(_payToReplayCurrencyInfo.cost));
            }
            else
            {
                // Cancelled is logged as a user cancel. Any other status counts as a failure, and
                // only Error also sends the full payment info to PaymentError.
                if (paymentInfo.Status == PaymentStatusV2.Cancelled)
                {
                    Log.Debug("BuyReplayBonusGame user canceled.");
                    Analytics.Instance.BuyReplayBonusGameCanceled();
                }
                else
                {
                    Analytics.Instance.BuyReplayBonusGameFailed(paymentInfo.Error);
                    if (paymentInfo.Status == PaymentStatusV2.Error)
                    {
                        Analytics.Instance.PaymentError(paymentInfo.ToString());
                    }
                }
                await ProcessPaymentStatus(_popup, paymentInfo, false);
                CloseAndPointChanged();
            }
        }

        public override IViewContext Screen
        {
            get { return _popup; }
        }

        /// <summary>
        /// Cancels a pending popup wait when the stage unloads. The field is already null after a
        /// successful purchase or once OnRun has finished.
        /// </summary>
        protected override void OnUnload()
        {
            if (_closePopupCts != null)
            {
                _closePopupCts.Cancel();
            }
        }
    }
}
