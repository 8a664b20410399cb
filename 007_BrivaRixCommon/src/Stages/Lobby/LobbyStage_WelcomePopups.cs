/*
 * Shows the popups that can appear on entering the lobby: the purchase-restored popup for users
 * listed in settings, a keep-favorite-machines reminder, the hello-again popup for returning
 * users, and the welcome popup. It also starts personal offers and refreshes the in-app marketing
 * area. Each popup is built by the screen factory under the stage's CancellationToken and shown
 * modally on Screen. Cancellation is caught, so a closing stage ends each flow quietly. Several
 * methods are async void, so callers cannot await them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Evtero;
using Slots.Common;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.Plugin;
using BrivaRix.Common.Utils;
using Plugin.Common;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model;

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
        #region Private methods

        private async Task TryShowFriendRewardPopup()
        {
            // The popup is shown only when the current userDbId is in this stored list of ids.
            var restoredReward = _userSettings.ShowPurchaseRestoreUserDbIds;
            var currentUserDbId = _gameSession.SessionInfo.userDbId;

            if (!restoredReward.Contains(currentUserDbId))
            {
                return;
            }

            try
            {
                // If cancelled while the popup is created, the id stays in the list, so the popup
                // is tried again on a later visit.
                var popup = await _screenFactory.PurchaseRestoredPopup().WithCancellation(CancellationToken);
                // The id is removed and the list assigned back before showing. The popup is then
                // not repeated even when Screen is null or showing is cancelled.
                restoredReward.Remove(currentUserDbId);
                _userSettings.ShowPurchaseRestoreUserDbIds = restoredReward;
                if (Screen != null)
                {
                    await Screen.ShowModal(popup);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        private async void TryShowKeepFavoriteMachinePopup()
        {
            // All three must hold: the feature is on, the level is at least 6, and at least 90
            // days have passed since it was last seen. A gap of 89 days skips the popup.
            if (_machineManagementEnabled && 
                _gameSession.CurrentLevel >= 6 && 
                DateTime.Now - _userSettings.LastSeenMachineManagementInfo >= TimeSpan.FromDays(90))
            {
                // The time is stored before the popup loads, so a cancelled showing still counts
                // and starts a new 90-day wait.
                _userSettings.LastSeenMachineManagementInfo = DateTime.Now;
                try
                {
                    var favoritesPopup = await _screenFactory.KeepFavoriteGamesPopup().WithCancellation(CancellationToken);
                    var result = await Screen.ShowModal(favoritesPopup, CancellationToken);
                    // The management info popup follows only when the first modal returns true.
                    if (result)
                    {
                        var manageProgressivesPopup = await _screenFactory.MachineManagementInfoPopup().WithCancellation(CancellationToken);
                        await Screen.ShowModal(manageProgressivesPopup, CancellationToken);
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        private async void ShowHelloAgainPopupIfReturningUser()
        {
            if (Parameters.IsReturningUser)
            {
                var helloAgainResult = await ShowHelloAgainPopup();
                // Only ConnectToFacebook leads to a relogin. A cancelled popup returns Close and
                // does nothing.
                if (helloAgainResult == HelloAgainPopupResult.ConnectToFacebook)
                {
                    await ReloginInSocialNetworkMode();
                }
            }
        }

        private async Task PostLoadPreload()
        {
            var initializationResult = await _personalOffersService.Initialize(_featuresChecker.IsEnabled(FeatureType.PersonalOfferFeature));

            // The offers triggers scheduler runs only when initialization reports success.
            if (initializationResult)
            {
                _personalOffersTriggersScheduler.Run();
            }
        }

        private async Task<HelloAgainPopupResult> ShowHelloAgainPopup()
        {
            try
            {
                Slots.Common.Analytics.Analytics.Instance.HelloAgainPopupShown();
                var popup = await _screenFactory.HelloAgainPopup().WithCancellation(CancellationToken);
                popup.SetBonus(_gameSession.FacebookRewardCoins);
                return await Screen.ShowModal(popup);
            }
            catch (OperationCanceledException)
            {
                // Cancellation is mapped to Close, so the caller treats it as a plain dismissal.
                return HelloAgainPopupResult.Close;
            }
        }

        private async Task ShowWelcomePopup()
        {
            try
            {
                var welcomePopup = await _screenFactory.WelcomePopup().WithCancellation(CancellationToken);
                // Init is called only for a positive bonus. Zero leaves the popup as the factory
                // built it.
                if (_gameSession.WelcomeBonus > 0)
                {
                    welcomePopup.Init(_gameSession.WelcomeBonus);
                }
                await Screen.ShowModalSafe(welcomePopup, CancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private async void UpdateInapps(IReadOnlyCollection<Slots.Common.Lobby.Model.InApp.MessageItem> inApps)
        {
            try
            {
                // A null collection means the in-apps are fetched here. A failed fetch is logged
                // and leaves inApps null, so the update below is skipped.
                if (inApps == null)
                {
                    inApps = await _inAppManager.GetInAppsAsync();
                }
            }
            catch (Exception e)
            {
                Log.ErrorException("Update Marketing Area cought:", e);
            }

            // The lobby screen is rebuilt only when the marketing area reports that it changed.
            if (inApps != null && _inAppManager.UpdateMarketingArea(inApps))
            {
                // update lobby
                InitLobbyScreen();
            }
        }

        #endregion
    }
}
