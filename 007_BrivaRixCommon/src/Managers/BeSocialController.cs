/*
 * Shows the social-connect popups, each carrying the session's Facebook reward coins, and reports
 * whether the player chose to connect. The plain popup can open a second "why" popup, whose
 * connect choice also counts as true.
 */
using Slots.Common;
using System;
using System.Threading.Tasks;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;

namespace BrivaRix.Common.Managers
{
	public class BeSocialController
	{
		public BeSocialController(
			GameSession gameSession,
			ScreenFactory screenFactory)
		{
			_gameSession = gameSession;
			_screenFactory = screenFactory;
		}

		public async Task<bool> ShowBeSocialPopup(IViewContext viewContext)
		{
			try {
				var popup = await _screenFactory.BeSocialPopup();
				popup.SetBonus( _gameSession.FacebookRewardCoins );
				// Any other choice, and any cancellation while a popup is open, returns false.
				var result = await viewContext.ShowModal(popup);
				switch (result) {
				case BeSocialPopupResult.ConnectToFacebook:
					return true;
				case BeSocialPopupResult.Why:
					var whyPopup = await _screenFactory.WhyPopup();
					whyPopup.SetBonus( _gameSession.FacebookRewardCoins );
					var whyResult = await viewContext.ShowModal(whyPopup);
					if (whyResult == WhyPopupResult.ConnectToSocial) {
						return true;
					}
					// Leaving the "why" popup without connecting ends the switch and returns
					// false.
					break;
				}
			} catch (OperationCanceledException) { }

			return false;
		}

		public async Task<bool> ShowGiftBeSocialPopup(IViewContext viewContext)
		{
			try {
				var popup = await _screenFactory.GiftBeSocialPopup();
				popup.SetBonus( _gameSession.FacebookRewardCoins );
				var result = await viewContext.ShowModal(popup);
				// Unlike the plain popup, this one has no "why" follow-up.
				return result == BeSocialPopupResult.ConnectToFacebook;
			} catch (OperationCanceledException) { }

			return false;
		}

		private readonly GameSession _gameSession;
		private readonly ScreenFactory _screenFactory;
	}
}
