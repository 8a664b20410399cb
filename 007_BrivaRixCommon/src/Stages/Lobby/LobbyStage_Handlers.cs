/*
 * Handles the lobby stage's reactions to machine-download events and restored purchases, and
 * offers helpers that start background managers and move the lobby into or out of the golden room.
 * The download start, finish, show-icon and hide-icon events are posted to the game thread through
 * Dispatcher.ToGameThreadAsync. Progress updates call the screen directly on whatever thread
 * raised them. Every download handler checks _lobbyScreen for null, so events that arrive while no
 * lobby screen is set are dropped.
 */
using System;
using System.Threading.Tasks;
using BrivaRix.Common.Exceptions;
using BrivaRix.Common.Managers;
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
using static BrivaRix.Common.Static;

namespace BrivaRix.Common.Stages.Lobby
{
    public partial class LobbyStage
    {
        void IListener<MachineDownloadStartEvent>.Handle(MachineDownloadStartEvent message)
        {
            // The null check sits inside the lambda, so it is evaluated when the game thread runs
            // the work, not when the event arrives.
            Dispatcher.ToGameThreadAsync(() =>
            {
                if (_lobbyScreen != null)
                    _lobbyScreen.StartDownloading(message.GameIds);
            });
        }

        void IListener<MachineDownloadProgressEvent>.Handle(MachineDownloadProgressEvent message)
        {
            if (_lobbyScreen != null)
            {
                // Unlike the other download handlers, this one is not marshalled to the game
                // thread, and the progress value is narrowed to float for the screen.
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
        /// As an async void handler, nothing awaits it, so any exception from the popup attempt is
        /// caught and logged here rather than propagated.
        /// </summary>
        async void IListener<PurchaseRestoredEvent>.Handle(PurchaseRestoredEvent message)
        {
            try
            {
                await TryShowFriendRewardPopup();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Returns silently when no machine manager exists; being async void, callers cannot await
        /// completion or observe exceptions from Run.
        /// </summary>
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

        private void ExitFromGoldenRoom(bool usingTransitions = true)
        {
            _lobbyScreen.ExitFromGoldenRoom(usingTransitions);
        }

        /// <summary>
        /// The top panel is switched to its back-button state before the screen transition starts,
        /// and the analytics event is recorded last.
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
    }
}
