/*
 * Handles lobby actions on slot machines: building the lobby screen and its in-app marketing area,
 * opening a chosen machine or its pay-to-unlock flow, confirming removal of a machine, sharing a
 * contest win, and following up a machine purchase. The entry points are async void methods that
 * read shared stage fields such as _lobbyScreen, _marketingArea and the manager objects. Popups
 * are shown as modals bound to the stage's CancellationToken, and the run and remove actions catch
 * cancellation so they end quietly. After a purchase, games info is reloaded before the purchase
 * event is sent and the game is prioritized.
 */
#region

using System;
using System.Threading.Tasks;
using BrivaRix.Common.EventStreaming;
using BrivaRix.Common.Managers.SocialSharing;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.BuyMachine;
using BrivaRix.Common.Stages.Lobby.InApp;
using BrivaRix.Common.Stages.Plugin;
using Slots.Common;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Authentication.Flow;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;

#endregion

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

        /// <summary>
        /// The marketing area is built only when the lobby screen exposes a holder for it. A null
        /// reference during setup is rethrown as an AnalyticException naming the null fields. Any
        /// other failure disposes the partly built area and re-initializes the screen with an empty
        /// formation.
        /// </summary>
        private async void InitLobbyScreen()
        {
            try
            {
                if (null != _lobbyScreen)
                {
                    // Formation stays null when the in-app manager has no marketing area, so Init
                    // receives null rather than a formation name.
                    string formation = null;
                    if (_inAppManager.MarketingArea != null)
                    {
                        formation = _inAppManager.MarketingArea.Formation.ToString();
                    }
                    _lobbyScreen.Init(formation, LobbyMode.Default);
                    if (null != _lobbyScreen.MarketingAreaHolder)
                    {
                        // The currency-cost request is started here and passed to MarketingArea
                        // unawaited, so it runs while the area is being built.
                        var currenciesTask = _lobbyService.GetCurrencyCostsAsync(_gameSession.ClientType);
                        _marketingArea = new MarketingArea(_inAppManager.MarketingArea, _streamManager, currenciesTask, _totalRewardController, _lobbyService);
                        _marketingArea.InitScene(_lobbyScreen.MarketingAreaHolder);
                        // A click shows the area's message; accepting it opens the payment page.
                        _marketingArea.OnClicked += ShowInAppMessage;
                        // The success impression is posted only if LoadAsync completes without
                        // throwing; a failure goes to the catch blocks instead.
                        await _marketingArea.LoadAsync();
                        EventStream.PostEvent(new BrivaRixEventInfo(BrivaRixEventNames.IN_APP_IMPRESSION_SUCCESS).info("Is MCA"));
                    }
                }
            }
            catch (NullReferenceException e)
            {
                Log.Fatal("LobbyStage.InitLobbyScreen crash: " + e);
                // Notes are appended with no separator; for example, a null screen and a null
                // session give "LobbyStage InitLobbyScreen() _lobbyScreen == null_gameSession ==
                // null".
                var crashMsg = "LobbyStage InitLobbyScreen() ";
                if (_lobbyScreen == null) crashMsg += "_lobbyScreen == null";
                if (_inAppManager == null)
                {
                    crashMsg += "_inAppManager == null";
                }
                else if (_inAppManager.MarketingArea == null) 
                {
                    crashMsg += "_inAppManager.MarketingArea == null";
                }

                if (_lobbyService == null) crashMsg += "_lobbyService == null";
                if (_gameSession == null) crashMsg += "_gameSession == null";
                if (_marketingArea == null) crashMsg += "_marketingArea == null";
                // The general catch below does not handle this exception, because a catch clause
                // does not see exceptions thrown from a sibling catch.
                throw new AnalyticException(crashMsg);
            }
            catch (Exception)
            {
                // Disposing and clearing the field leaves _marketingArea null after a failed load.
                if (_marketingArea != null)
                {
                    _marketingArea.Dispose();
                    _marketingArea = null;
                }
                if (null != _lobbyScreen)
                {
                    // An empty formation replaces the formation passed to Init earlier in the try
                    // block.
                    _lobbyScreen.Init("", LobbyMode.Default);
                }
                EventStream.PostEvent(new BrivaRixEventInfo(BrivaRixEventNames.IN_APP_IMPRESSION_FAIL).info("Is MCA"));
            }
            
        }

        private async void ProcessLuckyStreakStart(int gameSubTypeId)
        {
            var slotName = _pluginsFactory.GetSlotName(gameSubTypeId);
            await TryShare(new ContestWinSharing(slotName, gameSubTypeId));
        }

        public async Task OpenMachinePurchasedPopup(int gameSubType)
        {
            var popup = await _screenFactory.MachinePurchasedPopup();
            popup.Initialize(gameSubType);
            // The popup's bool result is discarded; the flow only waits for the modal to close.
            await Screen.ShowModal<bool>(popup, CancellationToken, 0.35f);
            // The games info is reloaded behind a global overlay that is disposed at the end of
            // the using block, before the purchased game's info is read.
            using (Static.OverlayManager.ShowGlobalOverlay(""))
            {
                await ReloadGamesInfo();
            }
            var gameInfo = _pluginsManager.GetGameInfo(gameSubType);
            _eventAggregator.SendMessage(new MachinePurchasedEvent(gameSubType));
            if (_pluginsManager.IsAvaiable(gameInfo))
            {
                // The purchased game is prioritized only when the plugins manager reports it as
                // available.
                await _machineManager.PrioritizeGame(gameSubType, this);
            }
        }

        public async void ActionRun(int gameSubTypeId, GameIconLocation gameIconLocation)
        {
            // Running is blocked while a super bonus collect is in progress or an MGAP bonus is
            // available. The bonus check is awaited only when no collect is running, because ||
            // short-circuits.
            if (_collectSuperBonusIsInProcess || await _mgap.IsBonusAvailable)
                return;

            try
            {
                // Contest machines need SA flow authentication or the SaContests feature;
                // otherwise the be-social popup is shown and the game does not start.
                if (gameIconLocation == GameIconLocation.Contest && _gameSession.AuthenticationState != AuthenticationState.SAFlow && !_featuresChecker.IsEnabled(FeaturesChecker.FeatureType.SaContests))
                {
                    await ShowBeSocialPopup();
                    return;
                }
                
                if (gameIconLocation == GameIconLocation.Contest)
                {
                    Slots.Common.Analytics.Analytics.Instance.MachineInContestsClicked();
                }
                
                var gameInfo = _pluginsManager.GetGameInfo(gameSubTypeId);
                
                if (_lobbyScreen.IsInGoldenRoom)
                    Slots.Common.Analytics.Analytics.Instance.GoldenRoomVideoSlotOpened();

                // When pay-to-unlock applies, the buy-machine sub stage opens with
                // OpenMachinePurchasedPopup as its purchase callback. Machines that are not ready
                // for money unlock, are in maintenance mode, or lack the feature go straight to
                // RunGameAsync.
                if (_featuresChecker.IsEnabled(FeaturesChecker.FeatureType.PayToUnlockMachine) && gameInfo.readyForUnlockByMoney && !gameInfo.maintenanceMode)
                {
                    var stage = StageFactory.BuyMachineSubStage(gameInfo.gameSubTypeId);
                    stage.SetPurchaseScreenUpdate(OpenMachinePurchasedPopup);
                    await ShowSubStage<StageParamsBase, BuyMachineSubStageResult>(stage, StageParamsBase.Empty);
                }
                else
                {
                    await RunGameAsync(gameInfo);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        public async void ActionRemove(int gameSubTypeId)
        {
            if (!_machineManagementEnabled)
                return;

            // Sub-type IDs 4 and 0 cannot be removed; they get an informational popup and return
            // without consulting CanDelete.
            if (gameSubTypeId == 4 || gameSubTypeId == 0)
            {
                try
                {
                    var popup = await _screenFactory.CannotRemoveMachinePopup(_pluginsFactory.GetSlotName(gameSubTypeId)).WithCancellation(CancellationToken);
                    await Screen.ShowModal<bool>(popup, CancellationToken, 0.35f);
                }
                catch (OperationCanceledException)
                {
                }
                return;
            }

            if (!_machineManager.CanDelete(gameSubTypeId))
                return;

            // Confirmed starts false and stays false if the popup is cancelled, so a cancellation
            // never deletes the machine.
            var confirmed = false;
            try
            {
                var popup = await _screenFactory.MachineRemovePopup().WithCancellation(CancellationToken);
                popup.MachineName = _pluginsFactory.GetSlotName(gameSubTypeId);
                confirmed = await Screen.ShowModal<bool>(popup, CancellationToken, 0.35f);
            }
            catch (OperationCanceledException)
            {
            }

            if (confirmed)
            {
                _machineManager.DeleteGame(gameSubTypeId);
            }
        }
    }
}
