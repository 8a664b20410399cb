/*
 * Runs a double-XP purchase as a sub-stage. OnRun first sets up payment:
 * InitializePaymentServiceAbstract fetches the multiplier cost and builds the popup. OnRun then
 * shows the popup modally until it closes or is cancelled. A buy click runs BuyDoubleXp, which
 * sets _doubleXpBought on a successful or pending payment and cancels _closePopupCts to close the
 * popup. OnRun then reports that flag as the stage result, and OnUnload cancels the same token so
 * an open popup ends when the stage unloads.
 */
using System;
using System.Threading;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using NLog;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;
using System.Threading.Tasks;
namespace BrivaRix.Common.Stages.DoubleXp
{
	public class BuyDoubleXpSubStage : BuyThroughPaymentPageSubStage<StageParamsBase, BuyDoubleXpSubStageResult>
	{
		private readonly ScreenFactory _screenFactory;

		private readonly TotalRewardController _totalRewardController;

		private readonly LobbyService _lobbyService;

		private readonly Slots.Common.Payments.PaymentService _paymentService;

		private readonly RequestFacade _requestFacade;

		private readonly Slots.Common.GameSession _gameSession;

		private BuyDoubleXpPopup _popup;

		private XPMultiplierCurrencyInfo _xpMultiplierCostInfo;

		/// <summary>
		/// Non-null only while the popup is shown; cancelling it ends the ShowModal await in OnRun.
		/// </summary>
		private CancellationTokenSource _closePopupCts;

		/// <summary>
		/// Set once a payment returns Success or Pending, and then passed out as the result's
		/// Succeed value.
		/// </summary>
		private bool _doubleXpBought = false;

		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

		public override IViewContext Screen
		{
			get
			{
				return _popup;
			}
		}

		public BuyDoubleXpSubStage(TotalRewardController totalRewardController, ApplicationEventsAggregator applicationEventsAggregator, ScreenFactory screenFactory, LobbyService lobbyService, Slots.Common.Payments.PaymentService paymentService, RequestFacade requestFacade, Slots.Common.GameSession gameSession, ISocialService socialService) : base(screenFactory, gameSession, applicationEventsAggregator, socialService)
		{
			_totalRewardController = totalRewardController;
			_lobbyService = lobbyService;
			_paymentService = paymentService;
			_screenFactory = screenFactory;
			_requestFacade = requestFacade;
			_gameSession = gameSession;
		}

		protected override async void OnRun()
		{
			Slots.Common.Analytics.Analytics.Instance.DoubleXpOpened();
			try
			{
				// If setup fails, an error screen is shown and the stage completes with Succeed
				// false without showing the popup.
				if (!(await InitializePaymentServiceBase()))
				{
					await Parent.Screen.ShowModal(await _screenFactory.SomethingWentWrong(), default(CancellationToken), 0.35f);
					CompleteBuyProductStage(new BuyDoubleXpSubStageResult
					{
						Succeed = false
					});
					return;
				}
				// The handler is attached only while the modal is up and removed in finally, so
				// clicks after the popup closes start no purchase.
				_popup.BuyDoubleXpClicked += OnBuyDoubleXpClicked;
				try
				{
					_closePopupCts = new CancellationTokenSource();
					// Cancellation through _closePopupCts can surface here as
					// TaskCanceledException; it is swallowed, so the stage result is still
					// reported.
					await Parent.Screen.ShowModal(_popup, _closePopupCts.Token, 0.35f);
				}
				catch (TaskCanceledException)
				{
				}
				finally
				{
					_popup.BuyDoubleXpClicked -= OnBuyDoubleXpClicked;
					_closePopupCts = null;
				}
			}
			catch (OperationCanceledException)
			{
			}
			// Reached after the popup closes or is cancelled; Succeed is true only if a payment
			// succeeded or is pending.
			CompleteBuyProductStage(new BuyDoubleXpSubStageResult
			{
				Succeed = _doubleXpBought
			});
		}

		protected override async Task<bool> InitializePaymentServiceAbstract()
		{
			using (Static.OverlayManager.ShowGlobalOverlay(""))
			{
				if (!(await _paymentService.Initialize()))
				{
					Log.Error("Failed to initialize payment service.");
					return false;
				}
				// The cost request and popup creation both start before either is awaited, so they
				// run concurrently. The cost request repeats while it fails and uses the stage's
				// cancellation token.
				Task<XPMultiplierCurrencyInfo> task = _requestFacade.CallAndRepeatWhileFails(async () => await _lobbyService.GetXPMultiplierCostAsync(_gameSession.ClientType), Parent.Screen, CancellationToken, true);
				Task<BuyDoubleXpPopup> task2 = _screenFactory.BuyDoubleXpPopup();
				_xpMultiplierCostInfo = await task;
				_popup = await task2;
				// The popup receives -1 when the total reward controller is disabled; otherwise it
				// receives the status points for the cost.
				int num = (_totalRewardController.IsEnabled ? _totalRewardController.GetStatusPointsAmountForPurchase(_xpMultiplierCostInfo.cost) : -1);
				_popup.Initialize(_xpMultiplierCostInfo, num);
			}
			return true;
		}

		private async void OnBuyDoubleXpClicked()
		{
			using (Static.OverlayManager.ShowGlobalOverlay(""))
			{
				await BuyDoubleXp();
			}
		}

		private async Task BuyDoubleXp()
		{
			Slots.Common.Analytics.Analytics.Instance.BuyDoubleXp();
			Log.Debug("BuyDoubleXp flow started.");
			PaymentInfo paymentInfo;
			using (Static.OverlayManager.ShowGlobalOverlay(""))
			{
				paymentInfo = await _paymentService.Buy(ProductType.XPMultiplier, _xpMultiplierCostInfo, TransactionSource.DoubleXp, PaymentType.RealMoney, _gameSession.ClientType, _gameSession.SessionInfo.userDbId);
			}
			Log.Debug("BuyDoubleXp flow ended. PaymentStatus = {0}", paymentInfo.Status);
			// Pending also counts as bought, so the popup closes and the result reports success
			// before the payment settles.
			if (paymentInfo.Status == PaymentStatusV2.Success || paymentInfo.Status == PaymentStatusV2.Pending)
			{
				_doubleXpBought = true;
				if (_closePopupCts != null)
				{
					_closePopupCts.Cancel();
					_closePopupCts = null;
				}
				// Success feedback goes to the parent screen because the popup has just been
				// closed; failure feedback below goes to the popup, which stays open.
				await ProcessPaymentStatus(Parent.Screen, paymentInfo, false);
				Log.Debug("BuyDoubleXp flow ended successfully.");
				Slots.Common.Analytics.Analytics.Instance.BuyDoubleXpOk(paymentInfo.ProductCost, (int)Math.Round(_xpMultiplierCostInfo.cost));
			}
			else
			{
				if (paymentInfo.Status == PaymentStatusV2.Cancelled)
				{
					Slots.Common.Analytics.Analytics.Instance.BuyDoubleXpCanceled();
				}
				else
				{
					Slots.Common.Analytics.Analytics.Instance.BuyDoubleXpFailed(paymentInfo.Error);
					if (paymentInfo.Status == PaymentStatusV2.Error)
					{
						Slots.Common.Analytics.Analytics.Instance.PaymentError(paymentInfo.ToString());
					}
				}
				await ProcessPaymentStatus(_popup, paymentInfo, false);
			}
		}

		protected override void OnUnload()
		{
			// Cancelling ends a still-open modal so OnRun can complete when the stage unloads.
			if (_closePopupCts != null)
			{
				_closePopupCts.Cancel();
			}
		}
	}
}
