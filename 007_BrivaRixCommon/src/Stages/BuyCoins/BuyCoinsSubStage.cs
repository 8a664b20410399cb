/*
 * Runs the coin-purchase sub-stage. OnRun awaits the base InitializePaymentServiceBase. When that
 * returns true it shows the upgraded popup and completes with Amount 0. Otherwise it shows the
 * coins popup modally until it closes or is canceled. A pack click starts BuyCoins, kept in
 * _buyCoinsTask, which calls the payment service and on success records the amount and cancels
 * _closePopupCts to close the popup. OnRun then awaits that task and completes with
 * _purchasedAmount.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using Evtero;
using NLog;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Events;
using Slots.Common.Helpers;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;
using static BrivaRix.Common.Static;

namespace BrivaRix.Common.Stages.BuyCoins
{
	public class BuyCoinsSubStage : BuyThroughPaymentPageSubStage<BuyCoinsStageParams, BuyCoinsSubStageResult>
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Holds only the purchase from the latest click. OnRun awaits it after the popup closes,
		/// so a buy still in progress finishes before the result is reported.
		/// </summary>
		private Task _buyCoinsTask;

		private readonly ScreenFactory _screenFactory;
		private readonly TotalRewardController _totalRewardController;
		private readonly LobbyService _lobbyService;
		private readonly PaymentService _paymentService;
		private readonly RequestFacade _requestFacade;
		private readonly GameSession _gameSession;
		private readonly ApplicationEventsAggregator _applicationEventsAggregator;
		private IEventAggregator _eventsAggregator;

		private PaymentPage _currencyCosts;
		/// <summary>
		/// Assigned only on a successful or free-video purchase. It stays 0 after a cancel or
		/// failure, so the result then carries 0.
		/// </summary>
		private long _purchasedAmount;
		private BuyCoinsPopup _popup;
		/// <summary>
		/// Set only around the coins popup's ShowModal. BuyCoins cancels it on success, and
		/// OnUnload cancels it, to close the popup.
		/// </summary>
		private CancellationTokenSource _closePopupCts;

		public TransactionSource TransactionSource {
			get { return _transactionSource; }
			set { _transactionSource = value; }
		}
		private TransactionSource _transactionSource = TransactionSource.FromBuyCoinsGame;

		public BuyCoinsSubStage(
			TotalRewardController totalRewardController,
			ScreenFactory screenFactory,
			LobbyService lobbyService,
			PaymentService paymentService,
			RequestFacade requestFacade,
			GameSession gameSession,
			ApplicationEventsAggregator applicationEventsAggregator,
			IEventAggregator eventsAggregator,
			ISocialService socialService
			) : base(screenFactory, gameSession, applicationEventsAggregator, socialService)
		{
			_totalRewardController = totalRewardController;
			_lobbyService = lobbyService;
			_paymentService = paymentService;
			_screenFactory = screenFactory;
			_requestFacade = requestFacade;
			_gameSession = gameSession;
			_applicationEventsAggregator = applicationEventsAggregator;
			_eventsAggregator = eventsAggregator;
		}

		protected override async void OnRun()
		{
			Analytics.Instance.BuyCoinsOpened();

			try
			{
				var purchased = await InitializePaymentServiceBase();

				if (purchased)
				{
					var popup = await _screenFactory.PPUpgradedPopup().WithCancellation(CancellationToken);

					var upgradedScreen = Parent.Screen;
					if (upgradedScreen != null)
					{
						await upgradedScreen.ShowModal(popup, default(CancellationToken), 0.35f);
					}

					CompleteBuyProductStage(new BuyCoinsSubStageResult {
						Amount = 0
					});
					return;
				}

				// Subscribed before showing and removed in the finally, so clicks are handled only
				// while the popup is shown, even if ShowModal throws.
				_popup.BuyCoinsClicked += OnBuyCoinsClicked;

				try
				{
					_closePopupCts = new CancellationTokenSource();
					// With no parent screen nothing is shown, and the stage goes straight to
					// completion.
					var parentScreen = Parent.Screen;
					if (parentScreen != null)
					{
						await parentScreen.ShowModal(_popup, _closePopupCts.Token, 0.35f);
					}
				}
				finally
				{
					_closePopupCts = null;
					_popup.BuyCoinsClicked -= OnBuyCoinsClicked;
				}
			}
			catch (OperationCanceledException) { }

			// Example: a buy of a pack with quantityWithDiscount 5000 cancels the popup mid-task;
			// this await lets it show the success popup, and completion then reports 5000.
			if (_buyCoinsTask != null)
			{
				await _buyCoinsTask;
				_buyCoinsTask = null;
			}

			CompleteBuyProductStage(new BuyCoinsSubStageResult
			{
				Amount = _purchasedAmount
			});
		}

		private async Task<PaymentPage> GetCurrencyCostsAsync()
		{
			return await _lobbyService.GetCurrencyCostsAsync(_gameSession.ClientType);
		}

		protected override async Task<bool> InitializePaymentServiceAbstract()
		{
			using (var onscreenotificator = OverlayManager.ShowGlobalOverlay(""))
			{
				var initialized = await _paymentService.Initialize();
				// A failed initialization is only logged; the cost request and popup setup still
				// run.
				if (!initialized)
				{
					Log.Error("Failed to initialize payment service.");
				}

				// The cost request, retried while it fails, and popup creation start together;
				// both are awaited with the stage's token.
				var currencyCostsTask = _requestFacade.CallAndRepeatWhileFails(GetCurrencyCostsAsync,
					Parent.Screen, CancellationToken, true);

				var popupTask = _screenFactory.BuyCoinsPopup();

				_currencyCosts = await currencyCostsTask.WithCancellation(CancellationToken);
				_popup = await popupTask.WithCancellation(CancellationToken);

				try
				{
					await _popup.Initialize(_currencyCosts, _gameSession.UserLevel.level, _totalRewardController).WithCancellation(CancellationToken);
				}
				catch (OperationCanceledException)
				{
					// Cancellation is rethrown so OnRun's catch handles it; any other
					// popup-initialization error is logged and reported as true instead of thrown.
					throw;
				}
				catch (Exception e)
				{
					Log.ErrorException("Failed to initialize BuyCoinsPopup", e);
					return true;
				}
			}

			return false;
		}

		private void OnBuyCoinsClicked(CoinsCurrencyInfo cost)
		{
			_buyCoinsTask = BuyCoins(cost);
		}

		private async Task BuyCoins(CoinsCurrencyInfo cost)
		{
			Log.Debug("BuyCoins flow started.");

			Analytics.Instance.BuyCoins();

			PaymentInfo paymentInfo;
			using (var overlay = OverlayManager.ShowGlobalOverlay(""))
			{
				paymentInfo = await _paymentService.Buy(ProductType.CoinsPack, cost, _transactionSource, PaymentType.Regular, _gameSession.ClientType, _gameSession.SessionInfo.userDbId);
			}

			Log.Debug("BuyCoins flow ended. PaymentStatus = {0}", paymentInfo.Status);

			// A free purchase through a promotion video counts as a success.
			if (paymentInfo.Status == PaymentStatusV2.Success || paymentInfo.Status == PaymentStatusV2.PromotionVideoFreePurchase)
			{
				_purchasedAmount = cost.quantityWithDiscount;

				// Closing the popup ends OnRun's ShowModal. Clearing the field keeps OnUnload from
				// canceling it again.
				if (_closePopupCts != null)
				{
					_closePopupCts.Cancel();
					_closePopupCts = null;
				}

				_totalRewardController.GetStatusPointsAmountForPurchase(cost.cost);

				await ProcessPaymentStatus(Parent.Screen, paymentInfo, true);

				var popup = await _screenFactory.PurchaseSuccessfullPopup();
				popup.Init((int)cost.quantityWithDiscount, 0);
				await Parent.Screen.ShowModal(popup, default(CancellationToken), 0.35f);

				_eventsAggregator.SendMessage(new CoinsPurchasedEvent(paymentInfo.MGapInfo));

				Log.Debug("BuyCoins flow ended successfully. Purchased {0} coins", cost.quantityWithDiscount);
				Analytics.Instance.BuyCoinsOk(paymentInfo.ProductCost, (int)Math.Round(cost.cost));
			}
			else
			{
				if (paymentInfo.Status == PaymentStatusV2.Cancelled)
				{
					Analytics.Instance.BuyCoinsCanceled();
				}
				else
				{
					Analytics.Instance.BuyCoinsFailed(paymentInfo.Error);
					if (paymentInfo.Status == PaymentStatusV2.Error)
					{
						Analytics.Instance.PaymentError(paymentInfo.ToString());
					}
				}
				// On cancel or failure the popup is not closed, and the status is processed
				// against the popup, which stays open.
				await ProcessPaymentStatus(_popup, paymentInfo, false);
			}
		}

		public override Screens.IViewContext Screen => _popup;
		protected override void OnUnload()
		{
			// Ends the coins popup's ShowModal if it is still open when the stage unloads.
			_closePopupCts?.Cancel();
		}
	}
}
