using System;
using System.Threading.Tasks;
using BrivaRix.Common.Exceptions;
using BrivaRix.Common.Machines;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.Share;
using BrivaRix.Common.Modes;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Screens.Popups;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Lobby.Model.InApp;
using Slots.Common.Payments;
using Slots.Common.PushNotifications;

namespace BrivaRix.Common.Stages.Lobby
{
    public partial class LobbyStage
    {
        /// <summary>
        /// Start, finish, show-icon and hide-icon updates run on the game thread. Each one checks
        /// for the lobby screen there, because the screen can be gone by the time the callback
        /// runs.
        /// </summary>
        void IListener<MachineDownloadStartEvent>.Handle(MachineDownloadStartEvent message)
        {
            Dispatcher.ToGameThreadAsync(() =>
            {
                if (_lobbyScreen != null)
                    _lobbyScreen.StartDownloading(message.GameIds);
            });
        }

        /// <summary>
        /// Unlike the other download handlers, progress calls the screen directly on the thread
        /// that raised the event. The progress value is narrowed to float.
        /// </summary>
        void IListener<MachineDownloadProgressEvent>.Handle(MachineDownloadProgressEvent message)
        {
            if (_lobbyScreen != null)
            {
                _lobbyScreen.SetProgress(message.GameId, (float)message.Progress);
            }
        }

        void IListener<MachineDownloadFinishEvent>.Handle(MachineDownloadFinishEvent message)
        {
            Dispatcher.ToGameThreadAsync(() =>
            {
                if (_lobbyScreen != null)
                    _lobbyScreen.FinishDownloading(message.GameIds);
            });
        }

        void IListener<MachineDownloadShowIconEvent>.Handle(MachineDownloadShowIconEvent message)
        {
            Dispatcher.ToGameThreadAsync(() =>
            {
                if (_lobbyScreen != null)
                    _lobbyScreen.AddDownloadIconOverlay(message.GameIds);
            });
        }

        void IListener<MachineDownloadHideIconEvent>.Handle(MachineDownloadHideIconEvent message)
        {
            Dispatcher.ToGameThreadAsync(() =>
            {
                if (_lobbyScreen != null)
                    _lobbyScreen.RemoveDownloadIconOverlay(message.GameIds);
            });
        }

        /// <summary>
        /// Async void event handler, so errors from the popup are logged here rather than passed
        /// back to the event aggregator.
        /// </summary>
        async void IListener<PurchaseRestoredEvent>.Handle(PurchaseRestoredEvent message)
        {
            try
            {
                await ShowPurchaseRestoredPopup();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// The in-apps are shown even if the reload fails, using whatever Parameters.InApps holds
        /// at that point.
        /// </summary>
        public async void ReloadInApps()
        {
            try
            {
                await Parameters.ReloadInAppsAsync();
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
            }

            ShowInApps(Parameters.InApps);
        }

        /// <summary>
        /// Marks the return to the lobby, then refreshes segment audiences and in-apps from the
        /// server. In-apps are validated before they are shown, and the promo is loaded before the
        /// marketing area is rebuilt with the same in-apps.
        /// </summary>
        public async void SetIsBackToLobby()
        {
            Parameters.IsBackToLobby = true;
            var segmentAudiences = await _lobbyService.GetInAppsAndSegmentAudiencesAsync();
            Parameters.SegmentAudiences = segmentAudiences.@out;
            Parameters.InApps = await PreCheckInApps(segmentAudiences.messages.inApps);
            // Not awaited, so the promo and marketing area load while the in-app popups are still
            // on screen.
            ShowInApps(Parameters.InApps);
            await Parameters.ShowPromoAsync();
            UpdateMarketingArea(Parameters.InApps);
        }

        public async void RunMachineManager()
        {
            if (_machineManager == null)
            {
                return;
            }
            await _machineManager.Run();
        }

        public async void RunSpecialAssetsManager()
        {
            if (_specialAssetsManager == null)
            {
                return;
            }
            await _specialAssetsManager.Run();
        }

        /// <summary>
        /// Logs in again with the current uid and session and reports whether the restored response
        /// changed anything. Any failure counts as no change.
        /// </summary>
        private async Task<bool> CheckGamesChanged()
        {
            try
            {
                var loginResult = await _lobbyService.LoginAsync(Parameters.UserInfo.userInfo.Uid, _gameSession.UserInfo.sessionId, _compatibilityManager);
                return Parameters.RestoreLoginResponse(loginResult);
            }
            catch (Exception e)
            {
                Log.ErrorException("Error CheckChages", e);
            }
            return false;
        }

        private void ExitFromGoldenRoom(bool usingTransitions = true)
        {
            _lobbyScreen.ExitFromGoldenRoom(usingTransitions);
        }

        /// <summary>
        /// The back button is shown before the screen changes, so the top panel matches the golden
        /// room state.
        /// </summary>
        private void EnterGoldenRoom(bool usingTransitions = true)
        {
            _topPanelController.ShowBackButton();
            _lobbyScreen.EnterGoldenRoom(usingTransitions);
            Analytics.Instance.GoldenRoomOpened();
        }

        public async Task ShowTrsPopups()
        {
        }

        /// <summary>
        /// Both overloads log the error and hand it to the stage's exception handling. They return
        /// that handler's result.
        /// </summary>
        private async Task<bool> HandleSubStageException(SocialNetworkException ex)
        {
            var result = false;
            Log.Error("Error while login.", ex);
            var handling = _stageFactory.GetStageExceptionHandling(this);
            result = await handling.Handle(ex);
            return result;
        }

        private async Task<bool> HandleSubStageException<T>(T ex) where T : Exception
        {
            var result = false;
            Log.Error("Error while login.", ex);
            var handling = _stageFactory.GetStageExceptionHandling(this);
            result = await handling.Handle(ex);
            return result;
        }
    }
}
