/*
 * Runs the lobby's start-up sequence: it sets up in-apps, gifts, the machine and asset managers
 * and the featured machine, then shows the lobby, then awaits a chain of welcome, bonus and popup
 * steps. Most awaited steps are tied to the stage's CancellationToken, and a cancellation ends the
 * chain quietly. Gift loading starts without being awaited, so it runs alongside the rest. Social
 * network errors go to HandleSubStageException, and any other exception is logged as fatal.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BrivaRix.Common.Bonuses;
using BrivaRix.Common.Screens.Popups.TotalRewardSocial;
using BrivaRix.Common.Stages.Plugin;
using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Events;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.InApp;

namespace BrivaRix.Common.Stages.Lobby
{
	public partial class LobbyStage : GameStageBase<LobbyStageParams>,
		IListener<MachineDownloadStartEvent>, 
		IListener<MachineDownloadProgressEvent>,
		IListener<MachineDownloadFinishEvent>,
		IListener<MachineDownloadShowIconEvent>,
		IListener<MachineDownloadHideIconEvent>,
		IListener<PurchaseRestoredEvent>,
		IListener<CollectMGAPEvent>,
		IListener<CollectSBRRespinEvent>
	{
		protected override async void OnRun()
		{
			try
			{
				UpdateInapps(Parameters.InAppMessages);
				EnsureRateUsSend();

				LoadGifts();

				RunMachineManager();
				RunSpecialAssetsManager();

				TryInitFeaturedMachine();

				_lateInitializer.Refresh();

				// The notifications-enabled event goes out only on the first lobby run.
				if (_userSettings.FirstLobbyRun)
				{
					_eventAggregator.SendMessage(new NotificationsEnabledChangedEvent(true));
				}

				ShowLobby();

				try
				{
					await WelcomeFlow().WithCancellation(CancellationToken);

					// A pending super bonus is recovered before the daily bonus and before the
					// recovery of _mgap.
					if (await _superBonus.IsNeedRecovery)
					{
						await PlaySuperBonus().WithCancellation(CancellationToken);
					}

					await ProccessDailyBonus().WithCancellation(CancellationToken);
					await TryRecoveryBonus(_mgap).WithCancellation(CancellationToken);

					ShowPendingRichMessage();

					await ShowInAppMessages(Parameters.InAppMessages);
					await _socialNetworkRewardController.CollectRewardsWithPopup(Parameters.UserBonusesInfo, Screen, CancellationToken);
					_lobbyBonusController.SetGradualBonusAsync(Parameters.GradualBonusInfo);
					_contestsController.ShowWelcomeContestsPopup();

					Slots.Common.Analytics.Analytics.Instance.LobbyIsShownAndReady();

					_socialSharingService.SendSharings(Screen);

					await InitializePersonalOffers().WithCancellation(CancellationToken);
					await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.Login);
				}
				catch (OperationCanceledException) { }
				finally
				{
					// This is cleared in finally, so a cancelled or failing chain still ends the
					// first-run state.
					_userSettings.FirstLobbyRun = false;
				}

				// This is raised whether the popup chain finished or was cancelled.
				await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.LobbyLoadedAndReady);

				await TryShowFriendRewardPopup().WithCancellation(CancellationToken);

				// Restore in app purchases if needed
				await _paymentService.Restore(_gameSession.SessionInfo.userDbId);
			}
			catch (SocialNetworkException ex)
			{
				HandleSubStageException(ex);
			}
			catch (Exception ex)
			{
				Log.Fatal("LobbyStage.OnRun crash: " + ex);

				// The analytics exception is thrown only while the stage is still alive.
				if (_isStageAlive)
				{
					ThrowAnalyticsException(ex);
				}
			}
		}

		private async Task TryRecoveryBonus(IBonus bonus)
		{
			if (await bonus.IsNeedRecovery)
			{
				await bonus.TryCollect<StageResultWithException>(this).WithCancellation(CancellationToken);
			}
		}

		private async Task ProccessDailyBonus()
		{
			// The daily bonus runs only when its timer has reached zero or below and a screen
			// exists. For example, timeTillNextDailyBonus of 0 processes the bonus, while 5 skips
			// it.
			if (Parameters.UserInfo.userInfo.timeTillNextDailyBonus <= 0 && Screen != null)
			{
				await ProcessDailyBonus();
			}
		}

		/// <summary>
		/// OnRun cannot await this async void method, so it runs alongside the lobby start-up, and
		/// only SocialNetworkException is handled here.
		/// </summary>
		private async void LoadGifts()
		{
			try
			{
				// The counter is cleared first and is updated only after both gifts and bonuses
				// have reloaded.
				_bottomPanelController.ClearGiftCounter();
				await _giftManager.ReloadGifts();
				await _giftManager.ReloadBonuses();
				_bottomPanelController.UpdateGiftCounter();
			}
			catch (SocialNetworkException ex)
			{
				HandleSubStageException(ex);
			}
		}

		private async Task WelcomeFlow()
		{
			await _totalRewardController.FinalityInitAndPopups().WithCancellation(CancellationToken);

			if (Parameters.IsNewUser)
			{
				await ShowWelcomePopup();

				// The bonus popup needs an enabled total-reward controller and a positive social
				// welcome bonus.
				if (_totalRewardController.IsEnabled && _gameSession.WelcomeBonusSocial > 0)
				{
					var popup = await _screenFactory.TotalRewardForNewUserWelcomeWithBonusPopup();
					popup.Init(_totalRewardController.CurrentStatus, _gameSession.UserInfo.userFirstName, _gameSession.WelcomeBonusSocial);

					// The popup is built before this check, and a missing screen returns early,
					// which also skips the tutorial.
					if (Screen == null)
					{
						return;
					}

					await Screen.ShowModal(popup, fade:0.35f).WithCancellation(CancellationToken);
				}

				if (_tutorialManager.CanShowLobbyTutorial())
				{
					await _tutorialManager.ShowTutorial(Screen);
				}
			}
		}
	}
}
