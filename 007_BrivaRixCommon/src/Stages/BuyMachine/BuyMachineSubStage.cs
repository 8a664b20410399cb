/*
 * Runs the purchase that unlocks a slot machine. OnRun puts up a global overlay while it
 * initializes the payment service, starts the unlock-price request and the popup creation side by
 * side, and then shows the popup modally. A click on the popup's buy button runs BuyMachine, which
 * charges through the payment service. On a Success or ErrorVerified status it marks the machine
 * bought and cancels the popup's token, which ends the modal wait in OnRun. OnUnload cancels the
 * same token. When OnRun gets past its setup, it completes the stage with Succeed set to whether
 * the machine was bought; a missing price, popup or payment page gives false.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using NLog;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Exceptions;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;


namespace BrivaRix.Common.Stages.BuyMachine
{
    public class BuyMachineSubStage : BuyProductSubStageBase<StageParamsBase, BuyMachineSubStageResult>
    {
        /// <summary>
        /// Called with the game sub-type id after a successful purchase; BuyMachine awaits it
        /// before logging success.
        /// </summary>
        public delegate Task OnUpdatePurchaseScreen(int gameSubStage);

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly ScreenFactory _screenFactory;
        private readonly LobbyService _lobbyService;
        private readonly PaymentService _paymentService;
        private readonly RequestFacade _requestFacade;
        private readonly GameSession _gameSession;
        private readonly IPluginFactory _pluginFactory;
        private readonly TotalRewardController _totalRewardController;

        private int _gameSubTypeId;
        private string _machineName;
        private ISocialService _socialService;
        private BuyMachinePopup _popup;
        private UnlockMachineCurrencyInfo _unlockMachineCostInfo;
        /// <summary>
        /// Created just before the popup is shown and nulled when it closes. Cancelling it is how a
        /// purchase or an unload ends the modal wait.
        /// </summary>
        private CancellationTokenSource _closePopupCts;
        /// <summary>
        /// Set only in BuyMachine after a Success or ErrorVerified status, and becomes the Succeed
        /// value of the final result.
        /// </summary>
        private bool _MachineBought;
        private OnUpdatePurchaseScreen _onUpdatePurchaseScreen = null;

        public override IViewContext Screen { get { return _popup; } }


        public BuyMachineSubStage(
            ApplicationEventsAggregator applicationEventsAggregator,
            ScreenFactory screenFactory,
            LobbyService lobbyService,
            PaymentService paymentService,
            RequestFacade requestFacade,
            IPluginFactory pluginFactory,
            GameSession gameSession,
            TotalRewardController totalRewardController,
            ISocialService socialService
            ) : base(screenFactory,
                gameSession,
                applicationEventsAggregator,
                socialService)
        {
            _lobbyService = lobbyService;
            _paymentService = paymentService;
            _screenFactory = screenFactory;
            _requestFacade = requestFacade;
            _gameSession = gameSession;
            _pluginFactory = pluginFactory;
            _totalRewardController = totalRewardController;
            _socialService = socialService;
        }

        /// <summary>
        /// Optional; when it is unset, BuyMachine skips the screen refresh.
        /// </summary>
        public void SetPurchaseScreenUpdate(OnUpdatePurchaseScreen onUpdate)
        {
            _onUpdatePurchaseScreen = onUpdate;
        }

        /// <summary>
        /// Also looks up the machine name through the plugin factory. OnRun and BuyMachine read
        /// both values, so this should be set before the stage runs.
        /// </summary>
        public void SetGameSubTypeId(int subType)
        {
            _gameSubTypeId = subType;
            _machineName = _pluginFactory.GetSlotName(_gameSubTypeId);
        }

        /// <summary>
        /// This is async void, so completion is signalled through CompleteBuyProductStage rather
        /// than through a returned task.
        /// </summary>
        protected override async void OnRun()
        {
            Analytics.Instance.BuyMachineOpened(_machineName);

            try
            {
                bool paymentPageMissing = false;
                try
                {
                    using (Static.OverlayManager.ShowGlobalOverlay())
                    {
                        // A failed initialization is only logged, and the flow still goes on to
                        // fetch the price and build the popup.
                        bool paymentServiceInitialized = await _paymentService.Initialize();

                        if (!paymentServiceInitialized)
                        {
                            Log.Error("Failed to initialize payment service.");
                        }

                        Task<UnlockMachineCurrencyInfo> unlockMachineCostTask = _requestFacade.CallAndRepeatWhileFails(
                            async () => await _lobbyService.GetUnlockMachineCostAsync(_gameSession.ClientType, _gameSubTypeId),
                            Parent.Screen,
                            CancellationToken);

                        // The popup task starts before the price is awaited, so the price request
                        // and the popup creation overlap.
                        Task<BuyMachinePopup> popupTask = _screenFactory.BuyMachinePopup(_gameSubTypeId);

                        _unlockMachineCostInfo = await unlockMachineCostTask;

                        // If the price comes back null the popup is never assigned; the stage
                        // then ends as failed below.
                        if (_unlockMachineCostInfo != null)
                        {
                            _popup = await popupTask;

                            if (_popup != null)
                            {
                                // When total reward is disabled, -1 is passed to the popup in
                                // place of a points count.
                                int totalRewardPointsForPurchase = _totalRewardController.IsEnabled
                                    ? _totalRewardController.GetStatusPointsAmountForPurchase(_unlockMachineCostInfo.cost)
                                    : -1;

                                _popup.Initialize(_unlockMachineCostInfo, totalRewardPointsForPurchase);
                            }
                        }
                    }
                }
                catch (PaymentPageMissingException)
                {
                    // A PaymentPageMissingException thrown anywhere in the setup lands here. The
                    // using has already removed the overlay before the error popup is shown.
                    paymentPageMissing = true;
                }

                if (paymentPageMissing)
                {
                    ReconnectPopup popup = await _screenFactory.SomethingWentWrong();
                    await Parent.Screen.ShowModal(popup);

                    CompleteBuyProductStage(new BuyMachineSubStageResult { Succeed = false });
                    return;
                }

                // Either null ends the stage as a failure without showing the purchase popup.
                if (_unlockMachineCostInfo == null || _popup == null)
                {
                    CompleteBuyProductStage(new BuyMachineSubStageResult { Succeed = false });
                    return;
                }

                // The handler is attached only while the modal is up, and the finally detaches it
                // so the popup no longer starts purchases once closed.
                _popup.BuyMachineClicked += OnBuyMachineClicked;

                try
                {
                    try
                    {
                        _closePopupCts = new CancellationTokenSource();
                        // The wait ends when the popup is closed or the token is cancelled.
                        // Cancellation surfaces as TaskCanceledException, which is swallowed so
                        // that the result below still reports _MachineBought.
                        await Parent.Screen.ShowModal(_popup, _closePopupCts.Token);
                    }
                    catch (TaskCanceledException)
                    {
                    }
                }
                finally
                {
                    _popup.BuyMachineClicked -= OnBuyMachineClicked;
                    _closePopupCts = null;
                }
            }
            catch (OperationCanceledException)
            {
            }

            // Reached after a normal close, a token cancellation, or an OperationCanceledException
            // from the stage token, for example during the price request. Closing the popup
            // without buying gives Succeed = false.
            CompleteBuyProductStage(new BuyMachineSubStageResult { Succeed = _MachineBought });
        }
        
        /// <summary>
        /// Cancels the popup token only while the popup is showing, which ends the wait in OnRun so
        /// that it completes the stage.
        /// </summary>
        protected override void OnUnload()
        {
            if (_closePopupCts != null)
            {
                _closePopupCts.Cancel();
            }
        }

        /// <summary>
        /// The outer overlay stays up for the whole of BuyMachine, including the handling of the
        /// payment status.
        /// </summary>
        private async void OnBuyMachineClicked()
        {
            using (Static.OverlayManager.ShowGlobalOverlay())
            {
                await BuyMachine();
            }
        }

        private async Task BuyMachine()
        {
            Analytics.Instance.BuyMachine(_machineName);

            Log.Debug("BuyMachine flow started.");

            PaymentInfo paymentInfo;
            // This nested overlay covers only the payment call itself.
            using (Static.OverlayManager.ShowGlobalOverlay())
            {
                paymentInfo = await _paymentService.Buy(
                    ProductType.BonusGame,
                    _unlockMachineCostInfo,
                    TransactionSource.BuyMachine,
                    PaymentType.IAP,
                    _gameSession.ClientType,
                    _gameSession.SessionInfo.userDbId);
            }

            Log.Debug("BuyMachine flow ended. PaymentStatus = {0}", paymentInfo.Status);

            // ErrorVerified is treated the same as Success, so the machine counts as bought.
            if (paymentInfo.Status == PaymentStatusV2.Success
                || paymentInfo.Status == PaymentStatusV2.ErrorVerified)
            {
                _MachineBought = true;

                // Cancelling closes the modal in OnRun. Nulling the field keeps OnUnload from
                // cancelling it again.
                if (_closePopupCts != null)
                {
                    _closePopupCts.Cancel();
                    _closePopupCts = null;
                }

                // On success the status is handled against the parent screen because the popup is
                // closing. On failure it is handled against the popup, which stays open.
                await ProcessPaymentStatus(Parent.Screen, paymentInfo);

                // it needs to update only if the player gets a new machine
                if (_onUpdatePurchaseScreen != null)
                {
                    await _onUpdatePurchaseScreen(_gameSubTypeId);
                }

                Log.Debug("BuyMachine flow ended successfully.");

                _socialService.LogFBEvent("Pay For Unlock");
                // The cost is rounded to the nearest int for analytics, so a cost of 4.99 is
                // reported as 5.
                Analytics.Instance.BuyMachineOk(_machineName, (int)Math.Round(_unlockMachineCostInfo.cost));
            }
            else
            {
                // Cancelled sends the canceled event. Any other failing status sends the failed
                // event, and Error also sends the full payment info as a payment error.
                if (paymentInfo.Status == PaymentStatusV2.Cancelled)
                {
                    Analytics.Instance.BuyMachineCanceled(_machineName);
                }
                else
                {
                    Analytics.Instance.BuyMachineFailed(paymentInfo.Error);

                    if (paymentInfo.Status == PaymentStatusV2.Error)
                    {
                        Analytics.Instance.PaymentError(paymentInfo.ToString());
                    }
                }

                // The handler is still attached, so another click on the open popup starts
                // BuyMachine again.
                await ProcessPaymentStatus(_popup, paymentInfo);
            }
        }
    }
}
