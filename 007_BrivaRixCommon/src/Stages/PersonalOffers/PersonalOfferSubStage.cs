/*
 * Shows a personal coin offer in a modal popup and runs its purchase. OnRun initializes the
 * payment service, then builds and initializes the popup for the offer passed to SetOffer. It
 * shows the popup on the parent screen and completes the stage with the purchased amount once the
 * modal ends. Update, RefreshOffer, OnUnload and the purchase flow all close the popup by
 * cancelling the shared _closePopupCts, while _isBuying stops expiry and offer removal from
 * closing it mid-purchase. A purchase goes from the accept click to a server call for a
 * transaction id, then to the payment service, then to result popups and analytics.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Evtero;
using NLog;
using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;
using Analytics = Slots.Common.Analytics;
using Slots.Common.Events;
using Slots.Common.Helpers;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.PersonalOffers;
using Slots.Common.Payments;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.BuyCoins;

namespace BrivaRix.Common.Stages.PersonalOffers
{
    public class PersonalOfferSubStage : BuyProductSubStageBase<StageParamsBase, BuyCoinsSubStageResult>
    {
        static readonly Logger Log = LogManager.GetCurrentClassLogger();

        readonly TotalRewardController _totalRewardController;
        readonly RequestFacade _requestFacade;
        readonly PaymentService _paymentService;
        readonly PersonalOffersService _personalOffersService;
        readonly GameSession _gameSession;
        /// <summary>
        /// Set by SetOffer before the stage runs; RefreshOffer replaces it only with an offer that
        /// has the same offerId.
        /// </summary>
        GameOffer _gameOffer;
        PersonalOfferPopup _popup;
        /// <summary>
        /// Exists only while the popup is shown modally; null means no modal is open, so every
        /// Cancel call checks it first.
        /// </summary>
        CancellationTokenSource _closePopupCts;
        /// <summary>
        /// Stays 0 unless the payment reports Success or Pending; CompleteStage uses a value above
        /// 0 to report the offer as bought.
        /// </summary>
        long _purchasedAmount;
        /// <summary>
        /// True from the server purchase call until the payment result is handled; while set,
        /// expiry in Update and removal in RefreshOffer leave the popup open.
        /// </summary>
        bool _isBuying;

        readonly IEventAggregator _eventsAggregator;

        public PersonalOfferSubStage(TotalRewardController totalRewardController, ApplicationEventsAggregator applicationEventsAggregator,
            RequestFacade requestFacade, ScreenFactory screenFactory,
            PaymentService paymentService, PersonalOffersService personalOffersService, GameSession gameSession, IEventAggregator eventsAggregator, ISocialService socialService)
            : base(screenFactory, gameSession, applicationEventsAggregator, socialService)
        {
            _totalRewardController = totalRewardController;
            _requestFacade = requestFacade;
            _paymentService = paymentService;
            _personalOffersService = personalOffersService;
            _gameSession = gameSession;
            _eventsAggregator = eventsAggregator;
        }

        public void SetOffer(GameOffer gameOffer)
        {
            _gameOffer = gameOffer;
        }

        protected override async void OnRun()
        {
            try
            {
                using(Static.OverlayManager.ShowGlobalOverlay("POSS::OnRun"))
                {
                    Log.Debug("StartInitialization payemnt service");
                    // A failed initialization is only logged; the popup is still created and
                    // shown.
                    bool initResult = await _paymentService.Initialize();
                    Log.Debug("StartInitialization payemnt service - COMPLETED");

                    if(!initResult)
                    {
                        Log.Error("Failed to initialize payment service.");
                    }

                    Log.Debug("Creating popup for PO");
                    _popup = await ScreenFactory.PersonalOfferPopup().WithCancellation(CancellationToken);
                    Log.Debug("Creating popup for PO - COMPLETED");

                    // With no popup there is nothing to show, so the stage completes at once with
                    // the amount, which is still 0 here.
                    if(_popup == null)
                    {
                        CompleteStage(_purchasedAmount);
                        return;
                    }

                    try
                    {
                        Log.Debug("StartInitialization popup");
                        await _popup.Initialize(_gameOffer, _totalRewardController).WithCancellation(CancellationToken);
                        Log.Debug("StartInitialization popup - COMPLETED");
                    }
                    catch(OperationCanceledException)
                    {
                        throw;
                    }
                    catch(Exception ex)
                    {
                        Log.ErrorException("Failed to initialize PersonalOfferPopup", ex);
                    }
                }

                // Subscribed after the overlay's using block ends, so the global overlay is gone
                // before the modal appears.
                _popup.AcceptOfferClicked += OnAcceptOfferClicked;

                try
                {
                    // Created before the screen check; if the screen is null, the finally block
                    // still clears it and disposes the popup.
                    _closePopupCts = new CancellationTokenSource();

                    var docviewContext = Parent.Screen;

                    if(docviewContext == null)
                    {
                        CompleteStage(_purchasedAmount);
                        return;
                    }

                    Log.Debug("show popup");
                    // Returns when the user closes the popup or when _closePopupCts is cancelled
                    // by expiry, refresh, unload or the purchase flow.
                    await docviewContext.ShowModal(_popup, _closePopupCts.Token);
                    Log.Debug("show popup - COMPLETED");
                }
                finally
                {
                    // Nulling the source first makes Update stop forwarding frames to the popup,
                    // which is disposed two lines later.
                    _closePopupCts = null;
                    _popup.AcceptOfferClicked -= OnAcceptOfferClicked;
                    _popup.Dispose();
                }
            }
            catch(OperationCanceledException)
            {
            }

            // Reached after the modal ends normally or by cancellation; the amount is nonzero only
            // if a purchase succeeded meanwhile.
            CompleteStage(_purchasedAmount);
        }

        public override IViewContext Screen
        {
            get { return _popup; }
        }

        public override void Update(GameTime time)
        {
            // Runs only while the modal is open; an offer whose EndTime has passed closes the
            // popup unless a purchase is underway.
            if(_popup != null && _closePopupCts != null)
            {
                if(_gameOffer != null && _gameOffer.EndTime < DateTime.Now)
                {
                    if(!_isBuying)
                        _closePopupCts.Cancel();
                }

                _popup.Update(time);
            }
        }

        /// <summary>
        /// Bound to the popup's accept event; any failure in the purchase flow is caught and logged
        /// here.
        /// </summary>
        async void OnAcceptOfferClicked(GameOffer gameOffer)
        {
            try
            {
                await BuyCoins(gameOffer);
            }
            catch(Exception ex)
            {
                Log.ErrorException("Common failure on BuyCoins from PO", ex);
            }
        }

        async Task BuyCoins(GameOffer gameOffer)
        {
            // An offer that expired before the click closes the popup and shows the not-valid
            // message without contacting the server.
            if(gameOffer.EndTime < DateTime.Now)
            {
                if(_closePopupCts != null)
                    _closePopupCts.Cancel();

                var popup = await ScreenFactory.OfferIsNotValidRightNow();
                await Parent.Screen.ShowModal(popup);

                _isBuying = false;
                return;
            }

            long transId = 0;
            bool error = false;

            try
            {
                _isBuying = true;

                using(Static.OverlayManager.ShowGlobalOverlay("BuyCoins::BuyCoins"))
                {
                    var purchaceTrans = await _requestFacade.SafeCall(()=>_personalOffersService.PurchaseOffer(gameOffer.offerId), 
                        Screen,CancellationToken);

                    if(purchaceTrans.Success)
                    {
                        // A positive result is the transaction id that the payment service needs
                        // for Buy.
                        transId = purchaceTrans.Result;
                    }
                    else
                    {
                        // When the call reports no success, the stage completes directly with 0
                        // coins.
                        CompleteStage();
                        return;

                    }
                }
                   
            }
            catch(OperationCanceledException)
            {
                CompleteStage();
                return;
            }
            catch(Exception ex)
            {
                Log.ErrorException(
                    $"POSS: BuyCoins flow failed. Fail to call PersonalOffersService.PurchaseOffer.", ex);
                error = true;
            }

            Log.Info("POSS: PurchaseOffer transactionId={0}", transId);

            // A transId below 1 covers 0, the initial value left by an exception, as well as
            // negative server results. For example, an exception leaves 0 and leads to
            // SomethingWentWrong, while -1 leads to OfferIsNotValidRightNow.
            if(error || transId < 1)
            {
                if(_closePopupCts != null)
                {
                    _closePopupCts.Cancel();
                }

                if(transId < 0)
                {
                    var popup = await ScreenFactory.OfferIsNotValidRightNow();
                    await Parent.Screen.ShowModal(popup);
                }
                else
                {
                    var popup = await ScreenFactory.SomethingWentWrong();
                    await Parent.Screen.ShowModal(popup);
                }

                _isBuying = false;
                return;
            }

            Analytics.Analytics.Instance.BuyPersonalOffer();

            PaymentInfo status;

            using(Static.OverlayManager.ShowGlobalOverlay("BuyCoins::BuyCoins2"))
            {
                status = await _paymentService.Buy(ProductType.PersonalOffer, transId, gameOffer.Offer.mobileProductID, _gameSession.SessionInfo.userDbId);
            }

            Log.Info("POSS: BuyProduct PaymentStatus = {0}", status);

            // Pending counts as a purchase, like Success: the coins amount is recorded, the event
            // is sent and the popup is closed.
            if(status.Status == PaymentStatusV2.Success || status.Status == PaymentStatusV2.Pending)
            {
                _eventsAggregator.SendMessage(new CoinsPurchasedEvent(status.MGapInfo));
                _purchasedAmount = (long)gameOffer.Offer.offerCoinsAmount;

                if(_closePopupCts != null)
                {
                    _closePopupCts.Cancel();
                    // Nulled right after cancelling, so Update and RefreshOffer no longer touch
                    // the closing modal.
                    _closePopupCts = null;
                }

                // Processed on the parent screen because the offer popup is being closed.
                await ProcessPaymentStatus(Parent.Screen, status, true);

                var popup = await ScreenFactory.PurchaseSuccessfullPopup();
                popup.Init(gameOffer.Offer.offerCoinsAmount, 0);
                await Parent.Screen.ShowModal(popup);

                Log.Info("POSS: Purchased {0} coins", gameOffer.Offer.offerCoinsAmount);
                // The offer cost is rounded to a whole number for analytics, so 4.49 becomes 4 and
                // 4.5 becomes 4 under the default banker's rounding.
                Analytics.Analytics.Instance.BuyPersonalOfferOk(status.ProductCost, (int)Math.Round(gameOffer.Offer.offerCoinsCost));
            }
            else
            {
                if(status.Status == PaymentStatusV2.Cancelled)
                {
                    Analytics.Analytics.Instance.BuyPersonalOfferCanceled();
                }
                else
                {
                    Analytics.Analytics.Instance.BuyPersonalOfferFailed(status.Error);

                    if(status.Status == PaymentStatusV2.Error)
                    {
                        Analytics.Analytics.Instance.PaymentError(status.ToString());
                    }
                }

                _isBuying = false;

                // A cancelled payment leaves the popup open so the user can try again; any other
                // failure closes it.
                if(status.Status != PaymentStatusV2.Cancelled && _closePopupCts != null)
                {
                    _closePopupCts.Cancel();
                }

                await ProcessPaymentStatus(_popup, status, false);
            }
        }

        /// <summary>
        /// Clears the buying flag, tells the offers service whether coins were bought (any amount
        /// above 0), and hands the amount on as the stage result.
        /// </summary>
        void CompleteStage(long coins = 0)
        {
            _isBuying = false;
            _personalOffersService.OnActiveOfferHide(coins > 0);
            CompleteBuyProductStage(new BuyCoinsSubStageResult { Amount = coins });
        }

        protected override void OnUnload()
        {
            // Cancelling the modal lets OnRun leave ShowModal and complete the stage.
            if(_closePopupCts != null)
            {
                _closePopupCts.Cancel();
            }
        }

        public void RefreshOffer(GameOffer gameOffer)
        {
            // A null offer means the offer is gone; the popup is closed unless a purchase is
            // running or a close was already requested.
            if(gameOffer == null && !_isBuying && _closePopupCts != null && !_closePopupCts.IsCancellationRequested)
            {
                _closePopupCts.Cancel();
            }

            // Only a refresh of the same offerId updates the stored offer and the popup; an offer
            // with a different id is ignored.
            if(_gameOffer != null && gameOffer != null && _gameOffer.offerId == gameOffer.offerId)
            {
                _gameOffer = gameOffer;

                if(_popup != null)
                {
                    _popup.UpdateGameOffer(gameOffer, _totalRewardController);
                }
            }
        }
    }
}
