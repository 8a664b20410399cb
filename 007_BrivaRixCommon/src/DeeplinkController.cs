/*
 * Handles deep links from the deeplinking service: gift links are collected as coupons through the
 * gift manager, and referrer links mentioning "gclid" are posted as analytics events.
 * ProcessDeeplinks passes ProcessDeeplinkItem to the service as a callback, and each handler
 * answers the service with a bool. Gift collection runs only while the lobby or a plugin stage is
 * current. It asks unauthenticated players to connect socially first, shows a popup for the
 * result, and then either switches to free-spin mode or adds coins, depending on the coupon type.
 */
using System;
using System.Threading.Tasks;
using BrivaRix.Common.Managers.Gifts;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.Plugin;
using Slots.Common;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Authentication.Flow;
using Slots.Common.Events;
using Slots.Common.Lobby.Model.Gifts;

namespace BrivaRix.Common
{
	public class DeeplinkController
	{
		private static NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

		private readonly TotalRewardController _totalRewardController;
		private readonly DeeplinkingService    _deeplinkingService;
		private readonly GiftManager           _giftManager;
		private readonly ScreenFactory         _screenFactory;
		private readonly GameSession           _gameSession;
		private readonly StageManager          _stageManager;
		private readonly RequestFacade         _requestFacade;

		public DeeplinkController(TotalRewardController    totalRewardController,
								  DeeplinkingService       deeplinkingService,
								  GiftManager              giftManager,
								  ScreenFactory            screenFactory,
								  GameSession              gameSession,
								  StageManager             stageManager,
								  RequestFacade            requestFacade)
		{
			_totalRewardController = totalRewardController;
			_deeplinkingService    = deeplinkingService;
			_giftManager           = giftManager;
			_screenFactory         = screenFactory;
			_gameSession           = gameSession;
			_stageManager          = stageManager;
			_requestFacade         = requestFacade;
		}

		public void ProcessDeeplinks()
		{
			_deeplinkingService.ProcessLinks(ProcessDeeplinkItem);
		}

		/// <summary>
		/// Dispatches on the runtime type. Any other DeepLinkItem subtype throws
		/// NotSupportedException, which is not caught here, while a cancellation is turned into
		/// false.
		/// </summary>
		private async Task<bool> ProcessDeeplinkItem(DeepLinkItem item)
		{
			try
			{
				if (item is GiftDeeplinkItem)
				{
					return await Process((GiftDeeplinkItem)item);
				}
				else if (item is GclidDeeplinkItem)
				{
					return await Process((GclidDeeplinkItem)item);
				}
				throw new NotSupportedException();
			}
			catch (OperationCanceledException)
			{
				return false;
			}
		}

		private async Task<bool> Process(GiftDeeplinkItem giftDeeplink)
		{
			if (giftDeeplink == null)
			{
				return true;
			}
			// The gift id becomes the coupon token that is sent to the gift manager.
			Coupon coupon = new Coupon { couponToken = giftDeeplink.GiftId };
			return await CollectGiftFromDeeplink(coupon);
		}

		private Task<bool> Process(GclidDeeplinkItem giftDeeplink)
		{
			// Only referrers containing "gclid" produce an event. Every other referrer is dropped,
			// and both cases report true.
			if (!string.IsNullOrEmpty(giftDeeplink.Referrer) && giftDeeplink.Referrer.Contains("gclid"))
			{
				EventStream.PostEvent(
					new GclidEvent(
						eventType:   giftDeeplink.Referrer,
						product:     giftDeeplink.Product,
						uniqueEvent: true));
			}
			return Task.FromResult(true);
		}

		private async Task<bool> CollectGiftFromDeeplink(Coupon coupon)
		{
			bool shouldAddCoinsToSession = false;
			GiftCollectionResult result;
			try
			{
				// Outside the lobby and plugin stages the coupon is left uncollected and false is
				// returned.
				if (!IsValidStage())
				{
					return false;
				}

				// Unauthenticated players get a social popup instead of a collection attempt.
				// Accepting triggers a relogin when the stage supports it and returns false;
				// declining returns true.
				if (_gameSession.AuthenticationState != AuthenticationState.Authenticated)
				{
					bool popupAccepted = await _stageManager.Factory.BeSocialController().ShowGiftBeSocialPopup(_stageManager.CurrentStage.Screen);
					if (popupAccepted && _stageManager.CurrentStage is IReloginable)
					{
						await ((IReloginable)_stageManager.CurrentStage).ReloginInSocialNetworkMode();
					}
					return !popupAccepted;
				}

				// A call reported as unsuccessful returns false here, without showing a result
				// popup.
				var safeCallResult = await _requestFacade.SafeCall(
														   () => _giftManager.CollectGiftAsync(coupon),
														   _stageManager.CurrentStage.Screen);
				if (!safeCallResult.Success)
				{
					return false;
				}
				result = safeCallResult.Result;
			}
			catch (Exception ex)
			{
				// An exception from any step above is logged and turned into CouldNotBeCollected
				// with amount 0, so the generic error popup is shown.
				Log.WarnException(
					message:   $"Collecting coupon with token = {coupon.couponToken} FAILED",
					exception: ex);
				result = new GiftCollectionResult(
					resultType: GiftCollectionResultType.CouldNotBeCollected,
					amount:     0);
			}

			bool isFreeSpinSuccessful = false;
			Popup<bool> popup;
			switch (result.ResultType)
			{
				case GiftCollectionResultType.Success:
					// FreeSpin and Bundle coupons show the bonus popup and later switch the lobby
					// to free-spin mode. Any other successful coupon shows the coin popup and
					// credits coins. For example, an amount of 500 initialises the popup with
					// 500.0 and adds 500 coins once the popup closes.
					isFreeSpinSuccessful =
						result.CouponType == CouponType.FreeSpin ||
						result.CouponType == CouponType.Bundle;
					shouldAddCoinsToSession = !isFreeSpinSuccessful;
					if (shouldAddCoinsToSession)
					{
						var couponPopup = await _screenFactory.CouponCollectionPopup();
						couponPopup.Init((double)result.Amount);
						var totalRewardEnabled =_totalRewardController.IsEnabled;
						popup = couponPopup;
					}
					else
					{
						popup = await _screenFactory.DeeplinkBonusPopup(
							amount:     (long)result.Amount,
							couponType: result.CouponType);
					}
					break;
				case GiftCollectionResultType.AlreadyCollected:
					popup = await _screenFactory.DeeplinkBonusErrorPopup(message: "Sorry, the gift was already collected.");
					break;
				case GiftCollectionResultType.CouponExpiredRemoved:
				case GiftCollectionResultType.MaxCountExeeded:
					popup = await _screenFactory.DeeplinkBonusErrorPopup(
						message: "Sorry, you missed it",
						title:   "Gift missed");
					break;
				default:
					popup = await _screenFactory.DeeplinkBonusErrorPopup(message: "Sorry, the gift couldn't be collected.");
					break;
			}

			// The stage is checked again because creating the popup awaits. If the player has left
			// the lobby or plugin stage, no popup is shown, no coins are added and false is
			// returned.
			if (!IsValidStage())
			{
				return false;
			}

			// The free-spin switch and the coin credit wait until this modal has completed.
			await _stageManager.CurrentStage.Screen.ShowModal(popup);

			if (_stageManager.CurrentStage is LobbyStage && isFreeSpinSuccessful)
			{
				((LobbyStage)_stageManager.CurrentStage).GoToFreeSpinMode();
			}

			if (shouldAddCoinsToSession)
			{
				_gameSession.AddToCoins((long)result.Amount);
			}

			return true;
		}

		private bool IsValidStage()
		{
			// Lobby and plugin stages are the only ones where gifts are collected and popups
			// shown.
			return _stageManager.CurrentStage is LobbyStage || _stageManager.CurrentStage is PluginStage;
		}
	}

	/// <summary>
	/// Deep link item carrying the id of the gift to collect.
	/// </summary>
	public class GiftDeeplinkItem : DeepLinkItem
	{
		public GiftDeeplinkItem(string giftId)
		{
			GiftId = giftId;
		}

		public string GiftId { get; private set; }
	}

	/// <summary>
	/// Deep link item carrying a referrer string and a product for the gclid event.
	/// </summary>
	public class GclidDeeplinkItem : DeepLinkItem
	{
		public GclidDeeplinkItem(string referrer, string product)
		{
			Referrer = referrer;
			Product  = product;
		}

		public string Referrer { get; private set; }

		public string Product { get; private set; }
	}
}
