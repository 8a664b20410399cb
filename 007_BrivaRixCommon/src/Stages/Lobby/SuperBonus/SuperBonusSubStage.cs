/*
 * Runs the super bonus wheel as a modal lobby sub-stage. It shows the screen, gets a spin result
 * either from the parameters or from the bonus service, collects the win, and may then offer a
 * paid respin before completing with a SuperBonusSubStageResult. Control moves through screen
 * events and payment-flow callbacks. The shared field _superBonusSubStageResult also serves as the
 * mode flag: it is null for the first spin and non-null once the first collect succeeds, or when a
 * respin is being recovered. Loading of the respin payment page starts right after the first spin,
 * and collect waits for it before deciding whether to show the respin offer.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.EventStreaming;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.SuperBonus;
using BrivaRix.Common.Screens.SuperBonus;
using Evtero;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Bonus.Info;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Network;
using Slots.Common.Payments;
using IBonusService = Slots.Common.Lobby.IBonusService;
using ILobbyService = Slots.Common.Lobby.ILobbyService;
// ReSharper disable AssignNullToNotNullAttribute

namespace BrivaRix.Common.Stages.Lobby.SuperBonus
{
    public sealed class SuperBonusSubStage : StageBase<SuperBonusSubStageParams, SuperBonusSubStageResult>
    {
        /// <summary>
        /// Collect type sent with CollectUserBonusAsync: MEGA_BONUS for the first spin,
        /// RESPIN_MEGABONUS in respin mode.
        /// </summary>
        public const string MEGA_BONUS = "MEGA_BONUS";
        public const string RESPIN_MEGABONUS = "RESPIN_MEGABONUS";

        private readonly IScreenFactory _screenFactory;
        private readonly RequestFacade _requestFacade;
        private readonly IBonusService _bonusService;
        private readonly IFeaturesChecker _featuresChecker;
        private readonly ITotalRewardController _totalRewardController;
        private readonly IGameSession _gameSession;
        private readonly ISBRPaymentFlow _sbrPaymentFlow;
        private readonly ILobbyService _lobbyService;
        private readonly PaymentService _paymentService;
        private readonly ILoadingOverlayManager _overlayManager;
        private ISuperBonusScreen _superBonusScreen;
        private SuperBonusWinInfo _winInfo;
        /// <summary>
        /// Null until the first collect succeeds or a respin is recovered; IsRespinMode tests it,
        /// and it carries the accumulated BonusAmount into the respin collect.
        /// </summary>
        private SuperBonusSubStageResult _superBonusSubStageResult;
        /// <summary>
        /// Overlay held open across payment callbacks; it is only set and cleared through
        /// CreateOverlay and DestroyOverlay, so at most one such overlay is held.
        /// </summary>
        private IDisposable _globalOverlay;
        /// <summary>
        /// Payment-page load started after the first spin; collect awaits it once and then sets it
        /// back to null.
        /// </summary>
        private Task _sbrPaymentPageTask;
        /// <summary>
        /// Respin price, taken from the first currency info of the payment page; null or a cost of
        /// zero means no respin offer.
        /// </summary>
        private CurrencyInfoBase _currencyInfo;
        /// <summary>
        /// Set when the payment flow reports elapsed time; a later retry in OnErrorOccured uses it
        /// to put the screen back into the spin-again state.
        /// </summary>
        private bool _oneMinuteDelay;
        /// <summary>
        /// Bonus id of the latest spin; it is passed as an int to the collect request.
        /// </summary>
        private long _bonusId;
        /// <summary>
        /// Set after a respin purchase or on respin recovery; once set, cancelling in respin mode
        /// no longer asks the user about exiting.
        /// </summary>
        private bool _respinPurchased;
        private bool IsRespinMode => _superBonusSubStageResult != null;

        public SuperBonusSubStage(IScreenFactory screenFactory,
                                  RequestFacade requestFacade,
                                  PaymentService paymentService,
                                  IBonusService bonusService,
                                  ILobbyService lobbyService,
                                  IFeaturesChecker featuresChecker,
                                  ITotalRewardController totalRewardController,
                                  IGameSession gameSession,
                                  ILoadingOverlayManager overlayManager)
        {
            _screenFactory = screenFactory;
            _requestFacade = requestFacade;
            _paymentService = paymentService;
            _bonusService = bonusService;
            _lobbyService = lobbyService;
            _featuresChecker = featuresChecker;
            _totalRewardController = totalRewardController;
            _gameSession = gameSession;
            _overlayManager = overlayManager;
            // The payment flow reports back through a nested callback holding this stage, so its
            // outcomes can reach the private state below.
            _sbrPaymentFlow = new SBRPaymentFlow(new ISBRCallBackImpl(this));
        }

        public override IViewContext Screen
        {
            get { return _superBonusScreen; }
        }

        /// <summary>
        /// Async void entry point, so every exception is caught here and turned into a stage
        /// completion. Handlers are attached before Show so the screen is wired when it appears.
        /// ShowModalScreen is given StageCompletionSource.Task, so the modal stays up until
        /// CompleteStage is called.
        /// </summary>
        protected override async void OnRun()
        {
            try
            {
                Analytics.Instance.ScreenShown("SuperBonus");
                _superBonusScreen = await _screenFactory.SuperBonus();
                _superBonusScreen.Canceled += OnSuperBonusScreenCanceled;
                _superBonusScreen.PlayClicked += OnSuperBonusScreenPlayClicked;
                _superBonusScreen.SpinNowClicked += OnSuperBonusScreenSpinNowClicked;
                _superBonusScreen.CollectClicked += OnSuperBonusScreenCollectClicked;
                _superBonusScreen.SpinAgainClicked += OnSuperBonusScreenSpinAgainClicked;
                _superBonusScreen.NoThanksClicked += OnSuperBonusScreenNoThanksClicked;
                _superBonusScreen.CloseClicked += OnSuperBonusScreenCloseClicked;
                _superBonusScreen.BallStopped += OnSuperBonusScreenBallStopped;
                _superBonusScreen.Show(Parameters.SuperBonusInfo);
                // Recovering a respin needs both flags. Creating an empty result switches the
                // stage into respin mode, and marking the purchase as done means a cancel will not
                // reopen the exit popup.
                if (Parameters.IsRecovery && Parameters.IsRespin)
                {
                    _superBonusScreen.GoToSBRecoveryState();
                    _respinPurchased = true;
                    _superBonusSubStageResult = new SuperBonusSubStageResult();
                }
                await Parent.Screen.ShowModalScreen(_superBonusScreen, StageCompletionSource.Task);
            }
            catch (Exception exception)
            {
                //Manually do null-ref checks here
                string exceptionText = "SuperBonusSubStage OnRun() ";

                // Builds diagnostic text naming each dependency found null at the time of failure;
                // several names can be appended one after another.
                if (_screenFactory == null)
                {
                    exceptionText += "_screenFactory == null";
                }
                if (_superBonusScreen == null)
                {
                    exceptionText += "_superBonusScreen == null";
                }
                if (Parameters == null)
                {
                    exceptionText += "Parameters == null";
                }
                if (Parent == null)
                {
                    exceptionText += "Parent == null";
                }
                else if (Parent.Screen == null)
                {
                    exceptionText += "Parent.Screen == null";
                }
                if (StageCompletionSource == null)
                {
                    exceptionText += "StageCompletionSource == null";
                }
                
                // In respin mode the existing result is kept, so the first win still reaches the
                // caller; otherwise the stage fails and asks for a reload.
                var sbrResult = IsRespinMode
                                    ? _superBonusSubStageResult
                                    : new SuperBonusSubStageResult {Success = false, ShouldReload = true};
                sbrResult.Exception = new Exception(
                    "Probably user relogin from SA to FB mode when SuperBonusSubStage started to show. Message: " +
                    exceptionText,
                    exception);
                CompleteStage(sbrResult);
            }
        }

        /// <summary>
        /// True only when a payment page has supplied a positive respin cost; collect uses it to
        /// decide whether to show the purchase state.
        /// </summary>
        private bool IsRespinCostTaked
        {
            get { return _currencyInfo != null && _currencyInfo.cost > 0; }
        }

        /// <summary>
        /// Detaches the handlers and disposes the screen, then runs the cancel logic. Outside
        /// respin mode this completes the stage with a reload request; in respin mode without a
        /// purchase it opens the exit popup.
        /// </summary>
        protected override void OnUnload()
        {
            base.OnUnload();
            if (_superBonusScreen != null)
            {
                _superBonusScreen.Canceled -= OnSuperBonusScreenCanceled;
                _superBonusScreen.PlayClicked -= OnSuperBonusScreenPlayClicked;
                _superBonusScreen.CollectClicked -= OnSuperBonusScreenCollectClicked;
                _superBonusScreen.SpinAgainClicked -= OnSuperBonusScreenSpinAgainClicked;
                _superBonusScreen.NoThanksClicked -= OnSuperBonusScreenNoThanksClicked;
                _superBonusScreen.CloseClicked -= OnSuperBonusScreenCloseClicked;
                _superBonusScreen.BallStopped -= OnSuperBonusScreenBallStopped;
                _superBonusScreen.Dispose();
                _superBonusScreen = null;
            }
            OnSuperBonusScreenCanceled();
        }

        public override void Update(GameTime time)
        {
            if (_superBonusScreen != null)
            {
                _superBonusScreen.Update(time);
            }
        }

        /// <summary>
        /// Three cases: in respin mode without a purchase the user is asked before leaving; in
        /// respin mode after a purchase nothing happens; outside respin mode the stage fails with a
        /// reload request.
        /// </summary>
        private void OnSuperBonusScreenCanceled()
        {
            if (IsRespinMode && !_respinPurchased)
            {
                AskUserAboutExit();
                return;
            }
            if (!IsRespinMode)
            {
                CompleteStage(new SuperBonusSubStageResult
                {
                    Success = false,
                    ShouldReload = true
                });
            }
        }

        public void OnSuperBonusScreenPlayClicked()
        {
            SpinSuperBonus();
        }

        /// <summary>
        /// Analytics and the event are sent only for a spin bought through a respin; the spin
        /// itself is the same in both modes.
        /// </summary>
        private void OnSuperBonusScreenSpinNowClicked()
        {
            if (IsRespinMode)
            {
                Analytics.Instance.SBR_RespinBonusAfterPurchase_SpinNow();
                EventStream.PostEvent(new SBR_EventInfo(SBR_EventName.CLICK_BUTTON, Respin_dialog_action_id.CONTINUE,
                                                        Respin_dialog_type_id.RESPIN_BONUS));
            }
            SpinSuperBonus();
        }

        /// <summary>
        /// A spin result carried in the parameters is used directly, with no request. Otherwise the
        /// first spin calls SpinSuperBonusAsync and a respin calls RespinSuperBonusAsync, both
        /// through SafeCall with the stage's cancellation token.
        /// </summary>
        private async void SpinSuperBonus()
        {
            try
            {
                SuperBonusSpinResult spinResult;
                if (Parameters.SpinResultSBRInfo != null && Parameters.SpinResultSBRInfo.spinResultDto != null)
                {
                    spinResult = Parameters.SpinResultSBRInfo.spinResultDto;
                }
                else
                {
                    // The cast on the first lambda gives the conditional expression its delegate
                    // type; the variable holds a request delegate, not an address.
                    var uri = !IsRespinMode
                                  ? (Func<Task<SpinSuperBonusResponse>>) (() => _bonusService.SpinSuperBonusAsync())
                                  : () => _bonusService.RespinSuperBonusAsync();

                    SafeCallResult<SpinSuperBonusResponse> spinSuperBonusResponse =
                    await _requestFacade.SafeCall(uri, Screen, CancellationToken);

                    // A failed request keeps the earlier win in respin mode; otherwise it fails
                    // without a reload request, unlike the exception paths below.
                    if (!spinSuperBonusResponse.Success)
                    {
                        Analytics.Instance.SuperBonusCollectFailed();
                        CompleteStage(IsRespinMode
                                          ? _superBonusSubStageResult
                                          : new SuperBonusSubStageResult {Success = false});
                        return;
                    }

                    spinResult = spinSuperBonusResponse.Result.spinResultDto;
                }

                _bonusId = spinResult.bonusId;
                // Only the first spin starts loading the respin payment page. The task is stored
                // rather than awaited, so loading runs while the wheel animates.
                if (!IsRespinMode)
                {
                    _sbrPaymentPageTask =
                    _sbrPaymentFlow.StartRespinFlow(new CurrencyCostsState(_lobbyService));
                }

                Analytics.Instance.SuperBonusCollected();
                // The wheel lands on the segments in _winInfo; collect later reads the same
                // object.
                _winInfo = CalculateWinInfo(spinResult);
                _superBonusScreen.FinishWithSegment(_winInfo);
            }
            catch (AppException)
            {
                CompleteStage(IsRespinMode
                                  ? _superBonusSubStageResult
                                  : new SuperBonusSubStageResult {Success = false, ShouldReload = true});
            }
            catch (OperationCanceledException)
            {
                CompleteStage(IsRespinMode
                                  ? _superBonusSubStageResult
                                  : new SuperBonusSubStageResult {Success = false, ShouldReload = true});
            }
        }

        /// <summary>
        /// The screen has separate stop states for a normal spin and a respin, chosen by the
        /// current mode.
        /// </summary>
        private void OnSuperBonusScreenBallStopped()
        {
            if (IsRespinMode)
            {
                _superBonusScreen.StopBallRespin();
            }
            else
            {
                _superBonusScreen.StopBallNormal();
            }
        }

        /// <summary>
        /// Collects the current win, then either finishes the stage or, after the first spin, moves
        /// the screen to the respin purchase offer. Its outcome depends on the server reply, the
        /// feature flag, and the payment page loaded after the spin.
        /// </summary>
        public async void OnSuperBonusScreenCollectClicked(bool shared)
        {
            try
            {
                SafeCallResult<CollectBonusResponse> collectBonusResponse;
                // The overlay covers only the collect request; the using block disposes it even if
                // the call throws.
                using (_overlayManager.ShowGlobalOverlay(string.Empty))
                {
                    collectBonusResponse =
                    await
                    _requestFacade.SafeCall(
                                            () =>
                                            _bonusService.CollectUserBonusAsync((int) _bonusId,
                                                                                IsRespinMode
                                                                                    ? RESPIN_MEGABONUS
                                                                                    : MEGA_BONUS), Screen,
                                            CancellationToken);
                }

                // The first-time info popup appears only after the first spin, and before the
                // collect result is checked.
                if (_winInfo.ShowInfoPopup && !IsRespinMode)
                {
                    var infoPopup = await _screenFactory.SuperBonusInfoPopup().WithCancellation(
                                                                                                CancellationToken);
                    await Screen.ShowModal(infoPopup, CancellationToken);
                }

                // A null or failed response keeps the earlier win in respin mode; otherwise it
                // fails without a reload request.
                if (collectBonusResponse == null ||
                    !collectBonusResponse.Success)
                {
                    Analytics.Instance.SuperBonusCollectFailed();
                    CompleteStage(IsRespinMode
                                      ? _superBonusSubStageResult
                                      : new SuperBonusSubStageResult {Success = false});
                    return;
                }

                // A respin collect adds to the stored amount and ends the stage. For example, 500
                // from the first collect plus a respin win of 300 gives BonusAmount 800.
                if (IsRespinMode)
                {
                    _superBonusSubStageResult.BonusAmount += _winInfo.TotalWinAmount;
                    _superBonusSubStageResult.Success = true;
                    Analytics.Instance.SBR_RespinBonusAfterPurchase_Collected();
                    EventStream.PostEvent(new SBR_EventInfo(SBR_EventName.CLICK_BUTTON,
                                                            Respin_dialog_action_id.COLLECT_BONUS,
                                                            Respin_dialog_type_id.RESPIN_BONUS));
                    CompleteStage(_superBonusSubStageResult);
                    return;
                }

                // Creating the result here switches the stage into respin mode for every later
                // event.
                _superBonusSubStageResult = new SuperBonusSubStageResult
                                            {
                                                Success = true,
                                                ShareInSocialNetwork = shared,
                                                BonusAmount = _winInfo.TotalWinAmount
                                            };

                // The respin is offered only when the feature is enabled and the server reports
                // one available; the cast expects bonusInfo to be a SuperBonusInfo.
                if (!_featuresChecker.IsEnabled(FeatureType.SuperBonusRespin) ||
                    ((SuperBonusInfo) collectBonusResponse.Result.bonusInfo).reSpinAvailable == false)
                {
                    CompleteStage(_superBonusSubStageResult);
                    return;
                }

                // Waits for the payment page so that _currencyInfo is filled in; a separate
                // overlay blocks input during the wait.
                if (_sbrPaymentPageTask != null)
                {
                    using (_overlayManager.ShowGlobalOverlay(string.Empty))
                    {
                        await _sbrPaymentPageTask;
                    }
                    _sbrPaymentPageTask = null;
                }

                // With no positive respin price, the stage ends with the first win alone.
                if (!IsRespinCostTaked)
                {
                    CompleteStage(_superBonusSubStageResult);
                    return;
                }

                Analytics.Instance.SBR_RespinWindow();
                EventStream.PostEvent(new SBR_EventInfo(SBR_EventName.ENTER_BONUS_WINDOW,
                                                        Respin_dialog_action_id.PURCHASE_COMPLETED,
                                                        Respin_dialog_type_id.RESPIN_OFFER));
                // The purchase state shows the maximum win and the respin cost, plus the
                // total-reward points for that cost when that feature is on.
                _superBonusScreen.GoToSBRPurchaseState(Parameters.SuperBonusInfo.megaBonus.MaxWin,
                                                       _currencyInfo.cost, _totalRewardController.IsEnabled,
                                                       _totalRewardController.GetStatusPointsAmountForPurchase(
                                                                                                               _currencyInfo
                                                                                                                   .cost));
            }
            catch (NullReferenceException)
            {
                //Means OnSuperBonusScreenCollectClicked called with null _winInfo
                string exceptionText = "SuperBonusSubStage OnSuperBonusScreenCollectClicked(bool shared) ";
                if (_winInfo == null)
                {
                    exceptionText += "_winInfo == null; ";
                }
                

                throw new AnalyticException(exceptionText);
            }
            catch (AppException)
            {
                CompleteStage(new SuperBonusSubStageResult {Success = false, ShouldReload = true});
            }
            catch (OperationCanceledException)
            {
                CompleteStage(new SuperBonusSubStageResult {Success = false, ShouldReload = true});
            }
        }

        /// <summary>
        /// Starts a respin purchase at the loaded price with the SUPER_BONUS_RESPIN source. The
        /// call is not awaited; results arrive through the callback class.
        /// </summary>
        private void OnSuperBonusScreenSpinAgainClicked()
        {
            Analytics.Instance.SBR_SpinAgain();
            EventStream.PostEvent(new SBR_EventInfo(SBR_EventName.CLICK_BUTTON, Respin_dialog_action_id.BUY,
                                                    Respin_dialog_type_id.RESPIN_OFFER));
            _sbrPaymentFlow.StartRespinFlow(new BuyRespinState(_paymentService, _gameSession, _currencyInfo,
                                                               TransactionSource.SUPER_BONUS_RESPIN, 3));
        }

        /// <summary>
        /// Cancels any payment in progress and removes the held overlay before completing. In
        /// respin mode the stored first win is returned.
        /// </summary>
        private void OnSuperBonusScreenCloseClicked()
        {
            Analytics.Instance.SBR_CloseWindow();
            EventStream.PostEvent(new SBR_EventInfo(SBR_EventName.CLOSE_BONUS_WINDOW,
                                                    Respin_dialog_action_id.CLOSE_POPUP,
                                                    Respin_dialog_type_id.RESPIN_OFFER));
            _sbrPaymentFlow.Cancel();
            DestroyOverlay();
            CompleteStage(IsRespinMode
                              ? _superBonusSubStageResult
                              : new SuperBonusSubStageResult {Success = false, ShouldReload = true});
        }

        /// <summary>
        /// Shows a popup with the maximum win and the respin price. Declining ends the stage with
        /// the current result, which holds the first win. Accepting starts a purchase tagged with
        /// the ARE_YOU_SURE source. It is reached from cancel, No Thanks and a cancelled buy
        /// dialog.
        /// </summary>
        private async Task AskUserAboutExit()
        {
            AreYouSurePopup areYouSurePopup =
            await _screenFactory.CreateAreYouSurePopup(Parameters.SuperBonusInfo.megaBonus.MaxWin,
                                                       _currencyInfo.cost);
            bool buyRespin = await Screen.ShowModal(areYouSurePopup);

            if (!buyRespin)
            {
                CompleteStage(_superBonusSubStageResult);
                return;
            }

            await _sbrPaymentFlow.StartRespinFlow(new BuyRespinState(_paymentService, _gameSession, _currencyInfo,
                                                                     TransactionSource.SUPER_BONUS_RESPIN_ARE_YOU_SURE,
                                                                     3));
        }

        private async void OnSuperBonusScreenNoThanksClicked()
        {
            Analytics.Instance.SBR_CloseWindow();
            EventStream.PostEvent(new SBR_EventInfo(SBR_EventName.CLOSE_BONUS_WINDOW,
                                                    Respin_dialog_action_id.CLOSE_POPUP,
                                                    Respin_dialog_type_id.RESPIN_OFFER));
            await AskUserAboutExit();
        }

        /// <summary>
        /// Returns early when an overlay is already held, so repeated calls do not stack overlays.
        /// </summary>
        private void CreateOverlay()
        {
            if (_globalOverlay != null)
            {
                return;
            }
            _globalOverlay = _overlayManager.ShowGlobalOverlay(string.Empty);
        }

        /// <summary>
        /// Does nothing when no overlay is held, so callbacks can call it unconditionally.
        /// </summary>
        private void DestroyOverlay()
        {
            if (_globalOverlay == null)
            {
                return;
            }
            _globalOverlay.Dispose();
            _globalOverlay = null;
        }

        /// <summary>
        /// The server's winId counts from 1, while AmountSegmentId counts from 0. For example,
        /// winId 3 gives segment index 2, and Amount is the value of the bonus segment whose
        /// segmentId is 3. multiplierId is used unchanged both as the segment id and as the index
        /// into multiplierSegments. First throws if no bonus segment has that id.
        /// </summary>
        private SuperBonusWinInfo CalculateWinInfo(SuperBonusSpinResult spinResultDto)
        {
            return new SuperBonusWinInfo
                   {
                       AmountSegmentId = spinResultDto.winId - 1,
                       MultiplierSegmentId = spinResultDto.multiplierId,
                       TotalWinAmount = spinResultDto.totalAmount,
                       SuperBonusAmount = spinResultDto.megaBonusAmount,
                       Amount =
                                                       spinResultDto.bonusSegments.First(
                                                                                         s => s.segmentId == spinResultDto.winId)
                                                                    .value,
                                                   Multiplier =
                                                       (int) spinResultDto.multiplierSegments[spinResultDto.multiplierId],
                                                   ShowInfoPopup = spinResultDto.firstTimeSuperBonus
                   };
        }

        /// <summary>
        /// Replaces the screen reference without attaching any handlers.
        /// </summary>
        public void SetSuperBonusScreen(ISuperBonusScreen superBonusScreen)
        {
            _superBonusScreen = superBonusScreen;
        }

        /// <summary>
        /// Receives payment-flow outcomes and applies them to the owning stage's fields, overlay,
        /// screen state and completion.
        /// </summary>
        private class ISBRCallBackImpl : ISBRCallBack
        {
            private readonly SuperBonusSubStage _superBonusSubStage;

            public ISBRCallBackImpl(SuperBonusSubStage superBonusSubStage)
            {
                _superBonusSubStage = superBonusSubStage;
            }

            /// <summary>
            /// Keeps only the first currency info; a null or empty list, or a null first item,
            /// leaves _currencyInfo as it was.
            /// </summary>
            public Task OnPaymentPageReceived(PaymentPage response)
            {
                return Task.Run(() =>
                                {
                                    var currencyInfos = response.GetCurrencyInfos<CurrencyInfoBase>();
                                    if (currencyInfos == null || !currencyInfos.Any())
                                    {
                                        return;
                                    }
                                    var currencyInfo = currencyInfos[0];
                                    if (currencyInfo == null)
                                    {
                                        return;
                                    }
                                    _superBonusSubStage._currencyInfo = currencyInfo;
                                });
            }

            /// <summary>
            /// Clearing the price makes IsRespinCostTaked false, so collect ends the stage without
            /// a respin offer.
            /// </summary>
            public Task OnPaymentPageFailed()
            {
                return Task.Run(() => { _superBonusSubStage._currencyInfo = null; });
            }

            /// <summary>
            /// After payment the screen offers the bought spin, and the purchase flag stops a later
            /// cancel from reopening the exit popup.
            /// </summary>
            public Task OnPurchaseSuccessful(PaymentInfo response)
            {
                return Task.Run(() =>
                                {
                                    Analytics.Instance.SBR_RespinPayment_Successful();
                                    _superBonusSubStage.DestroyOverlay();
                                    _superBonusSubStage._superBonusScreen.GoToSuperBonusSpinNowState();
                                    _superBonusSubStage._respinPurchased = true;
                                    Analytics.Instance.SBR_RespinBonusAfterPurchase_Screen();
                                    EventStream.PostEvent(
                                                          new SBR_EventInfo(SBR_EventName.ENTER_BONUS_WINDOW,
                                                                            Respin_dialog_action_id.PURCHASE_COMPLETED,
                                                                            Respin_dialog_type_id.RESPIN_BONUS));
                                });
            }

            /// <summary>
            /// Removes the overlay and asks whether to retry. Declining cancels the flow and ends
            /// the stage with the stored result. Retrying first restores the spin-again state if
            /// time had elapsed, then re-shows the overlay while the flow continues.
            /// </summary>
            public async Task OnErrorOccured()
            {
                _superBonusSubStage.DestroyOverlay();
                TryAgainPopup tryAgainPopup =
                await _superBonusSubStage._screenFactory.CreateTryAgainPopup().WithCancellation(
                                                                                                _superBonusSubStage
                                                                                                    .CancellationToken);
                bool tryAgain = await _superBonusSubStage.Screen.ShowModal(tryAgainPopup);

                if (!tryAgain)
                {
                    _superBonusSubStage._sbrPaymentFlow.Cancel();
                    _superBonusSubStage.CompleteStage(_superBonusSubStage._superBonusSubStageResult);
                }
                else
                {
                    if (_superBonusSubStage._oneMinuteDelay)
                    {
                        _superBonusSubStage._superBonusScreen.GoToSpinAgainShowState();
                        _superBonusSubStage._oneMinuteDelay = false;
                    }
                    _superBonusSubStage.CreateOverlay();
                }
            }

            /// <summary>
            /// A failed transaction ends the stage with the stored result, which holds the first
            /// win.
            /// </summary>
            public Task OnTransactionFailed()
            {
                return Task.Run(() =>
                                {
                                    Analytics.Instance.SBR_RespinPayment_Failed();
                                    EventStream.PostEvent(
                                                          new BrivaRixEventInfo(
                                                                                    BrivaRixEventNames
                                                                                        .PAYMENT_PAGE_IMPRESSION_FAIL));
                                    _superBonusSubStage.DestroyOverlay();
                                    _superBonusSubStage.CompleteStage(
                                                                      _superBonusSubStage._superBonusSubStageResult);
                                });
            }

            /// <summary>
            /// Shows a purchase-in-progress popup, waits for it to close, then ends the stage with
            /// the stored result.
            /// </summary>
            public Task OnVerificationFailed()
            {
                return Task.Run(async () =>
                                {
                                    _superBonusSubStage.DestroyOverlay();
                                    GenericPopup popup =
                                    await
                                    _superBonusSubStage._screenFactory
                                        .PurchaseInProgressPopup();
                                    await _superBonusSubStage.Screen.ShowModal(popup);
                                    _superBonusSubStage.CompleteStage(_superBonusSubStage._superBonusSubStageResult);
                                });
            }

            /// <summary>
            /// Cancelling the provider's buy dialog leads back to the exit popup, which offers the
            /// respin once more.
            /// </summary>
            public async Task OnUserCancelled()
            {
                Analytics.Instance.SBR_BuyDialogCancel();
                EventStream.PostEvent(
                                      new BrivaRixEventInfo(
                                                                BrivaRixEventNames
                                                                    .PROVIDER_BUY_DIALOG_USER_ACTION)
                                          .info("userAction=Canceled"));
                _superBonusSubStage.DestroyOverlay();
                await _superBonusSubStage.AskUserAboutExit();
            }

            /// <summary>
            /// The overlay shown here stays until a success, failure, error, cancel or timeout
            /// callback removes it.
            /// </summary>
            public Task OnBuyRespinStarted()
            {
                return Task.Run(() =>
                                {
                                    Analytics.Instance.SBR_BuyDialog_Buy();
                                    EventStream.PostEvent(
                                                          new SBR_EventInfo(SBR_EventName.NAVIGATE_BONUS_WINDOW,
                                                                            Respin_dialog_action_id.PURCHASE_COMPLETED,
                                                                            Respin_dialog_type_id.RESPIN_OFFER));
                                    _superBonusSubStage.CreateOverlay();
                                });
            }

            /// <summary>
            /// Removes the overlay, shows the delay state, and sets the flag that a later retry
            /// uses to return to the spin-again state.
            /// </summary>
            public Task OnTimeElapsed()
            {
                return Task.Run(() =>
                                {
                                    _superBonusSubStage.DestroyOverlay();
                                    _superBonusSubStage._superBonusScreen.GoToOneMinuteDelayState();
                                    _superBonusSubStage._oneMinuteDelay = true;
                                });
            }
        }
    }
}
