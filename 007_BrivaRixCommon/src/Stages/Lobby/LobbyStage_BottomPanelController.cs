/*
 * Handles the lobby's top panel collect and settings buttons, drives the bottom panel, and runs a
 * few fire-and-forget lobby actions such as reloading games, requesting the Facebook email
 * permission and collecting the MGAP bonus. BottomPanelController gets its stage through Attach,
 * which subscribes the gift counter to the gift manager and then initializes the panel. Unload
 * hides the panel, drops that subscription and deinitializes it. The gift manager and component
 * manager are both reached through the attached stage, so Attach has to come before visibility
 * changes or Unload. The button handlers are async void and swallow OperationCanceledException so
 * a cancelled popup or relogin ends quietly.
 */
using System;
using System.Collections.Generic;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.Panels;
using BrivaRix.Common.Stages.Plugin;
using Evtero;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Gifts;
using Slots.Common.Navigation;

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
        public partial class TopPanelController : TopPanelControllerBase, ILobbyTopPanelController
        {
            /// <summary>
            /// In the golden room the collect button exits the room and restores the lobby panel
            /// state; everywhere else it opens the total reward popup.
            /// </summary>
            private async void CollectButton_Clicked()
            {
                try
                {
                    if (_lobbyStage._lobbyScreen.IsInGoldenRoom)
                    {
                        _lobbyStage.ExitFromGoldenRoom(true);
                        _topPanel.SwitchToState(Screens.TopPanel.State.Lobby);

                        // Returning here keeps the reward popup from opening right after the
                        // player leaves the golden room.
                        return;
                    }

                    await _totalRewardController.OpenTrsPopup();
                }
                catch (OperationCanceledException)
                {
                }
            }

            /// <summary>
            /// The parameter named logout carries the settings popup's result, and each result maps
            /// to one relogin path or does nothing.
            /// </summary>
            private async void SettingsButton_Clicked(SettingsPopupResultType logout)
            {
                try
                {
                    switch (logout)
                    {
                        // Account restore relogs in standalone mode straight away, with no
                        // confirmation popup.
                        case SettingsPopupResultType.AccountRestore:
                        {
                            await _lobbyStage.ReloginInStandaloneMode();
                            break;
                        }
                        case SettingsPopupResultType.Logout:
                        {
                            var logoutScreen = await _screenFactory.LogoutPopup();
                            // Logout asks for confirmation first; only LogoutPopupResult.Logout
                            // relogs, and any other answer keeps the current session.
                            var logoutResult = await _lobbyStage.Screen.ShowModal(logoutScreen);

                            switch (logoutResult)
                            {
                                case LogoutPopupResult.Logout:
                                {
                                    await _lobbyStage.ReloginInStandaloneMode();
                                    break;
                                }

                                default:
                                {
                                    break;
                                }
                            }
                            break;
                        }
                        // Connecting to Facebook switches the session to social network mode
                        // through a relogin.
                        case SettingsPopupResultType.ConnectToFacebook:
                        {
                            await _lobbyStage.ReloginInSocialNetworkMode();
                            break;
                        }

                        default:
                        {
                            break;
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        public class BottomPanelController
        {
            private readonly IBottomPanel _bottomPanel;

            private LobbyStage _lobbyStage;

            /// <summary>
            /// Starts false, so the first assignment of true registers the panel's screen with the
            /// component manager.
            /// </summary>
            private bool _isPanelVisible;

            public BottomPanelController(IBottomPanel bottomPanel)
            {
                _bottomPanel = bottomPanel;
            }

            public bool IsPanelVisible
            {
                get { return _isPanelVisible; }
                set
                {
                    // Skipping unchanged values keeps the screen's scene object from being added
                    // to the component manager twice or removed when it was never added.
                    if (value == _isPanelVisible) return;

                    _isPanelVisible = value;
                    // A hidden panel also blocks events, so the invisible buttons cannot be
                    // clicked.
                    _bottomPanel.SceneObject.BlockEvents = !value;
                    _bottomPanel.SceneObject.Hidden = !value;

                    if (value)
                    {
                        _lobbyStage._componentManager.Add(_bottomPanel.Screen.SceneObject);
                    }
                    else
                    {
                        _lobbyStage._componentManager.Remove(_bottomPanel.Screen.SceneObject);
                    }
                }
            }

            public void Update(GameTime time)
            {
                _bottomPanel.Update(time);
            }

            public void Unload()
            {
                // Hiding first removes the screen from the component manager while the stage
                // reference is still usable; the unsubscribe then stops gift updates from reaching
                // a deinitialized panel.
                IsPanelVisible = false;

                _lobbyStage._giftManager.Updated -= UpdateGiftCounter;
                _bottomPanel.Deinitialize();
            }

            private void Load()
            {
                _bottomPanel.Initialize();

                // The right button depends on login state: anonymous players get false with the
                // Facebook reward coin amount, authenticated players get true with 0. Any other
                // state throws NotSupportedException out of Load and so out of Attach.
                switch (_lobbyStage._gameSession.AuthenticationState)
                {
                    case AuthenticationState.Anonym:
                    {
                        _bottomPanel.SetRightButton(false, _lobbyStage.Parameters.FacebookRewardCoins);
                        break;
                    }

                    case AuthenticationState.Authenticated:
                    {
                        _bottomPanel.SetRightButton(true, 0);
                        break;
                    }

                    default:
                    {
                        throw new NotSupportedException();
                    }
                }
            }

            /// <summary>
            /// Shows the combined count of gifts and compensations. Each fetch has its own try, so
            /// one failure is logged and the other still counts; for example, 3 gifts with a failed
            /// compensation request shows 3. Only AppException is caught here.
            /// </summary>
            public async void UpdateGiftCounter()
            {
                int countGiftsAndCompensations = 0;

                try
                {
                    var giftsResponse = await _lobbyStage._giftManager.GetGiftsAsync();
                    countGiftsAndCompensations += giftsResponse.Length;
                }
                catch (AppException ex)
                {
                    Log.ErrorException("Failed to update gift counter", ex);
                }

                try
                {
                    var compensations = await _lobbyStage._giftManager.GetCompensationAsync();
                    countGiftsAndCompensations += compensations.Count;
                }
                catch (AppException ex)
                {
                    Log.ErrorException("Failed to update compensation counter", ex);
                }

                _bottomPanel.UpdateBonusAndGiftsIndicator(countGiftsAndCompensations);
            }

            public void ClearGiftCounter()
            {
                // Sets the indicator to zero without asking the gift manager.
                _bottomPanel.UpdateBonusAndGiftsIndicator(0);
            }

            public void Attach(LobbyStage lobbyStage)
            {
                _lobbyStage = lobbyStage;

                // After this, every Updated event from the gift manager refreshes the counter
                // until Unload removes the handler.
                _lobbyStage._giftManager.Updated += UpdateGiftCounter;
                Load();
            }
        }

        /// <summary>
        /// Fire-and-forget wrapper so the game list reload can start from a synchronous caller.
        /// </summary>
        private async void UpdateGames()
        {
            await ReloadGamesInfo();
        }

        private async void RequestSocialNetworkPermissions()
        {
            // Nothing happens unless the player is logged in to the social service; the analytics
            // event and the email verified event are posted before the permission check.
            if (_socialService.IsLogged())
            {
                Analytics.Instance.FbEmailUpsellGranted();
                EventStream.PostEvent(new FacebookEvent(FacebookEvents.EmailVerified));

                try
                {
                    var permissions = new List<string> {"email"};

                    // The email permission is requested only when it is not granted yet; after it
                    // is granted, the stored social user info and the auth properties are
                    // refreshed.
                    if (!await _socialService.IsPermissionsGranted(permissions))
                    {
                        try
                        {
                            await _socialService.RequestNewPermissions(permissions);

                            var settings = _userSettings;
                            settings.SocialNetworkUserInfo = await _socialService.GetMe();

                            await _authenticationFlowFacade.UpdateAuthPropertiesAsync();
                        }
                        catch (SocialNetworkException ex)
                        {
                            // Social network errors during the request are only logged, while any
                            // other exception goes to HandleSubStageException through the outer
                            // catch.
                            Log.ErrorException("Facebook request permissions error", ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    HandleSubStageException(ex);
                }
            }
        }

        private async void CollectMachineGiftedAppPlay()
        {
            bool isAvailable = await _mgap.IsBonusAvailable;

            // Cancellation is checked after the availability await, so a stage cancelled in the
            // meantime does not start a collect.
            if (!isAvailable || CancellationToken.IsCancellationRequested)
            {
                return;
            }

            await _mgap.TryCollect<StageResultWithException>(this);
        }
    }
}
