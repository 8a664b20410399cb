/*
 * Runs the lobby's daily bonus step as a modal screen. OnRun builds the screen, shows it over the
 * parent's screen until the stage's completion task ends, and subscribes to its four events. A
 * spin asks the lobby service to collect the bonus and stores the reply in the shared _winInfo,
 * which the screen then animates. Get-more requests the friends permission, re-queries the bonus
 * with the friend count and refreshes the score bar. Errors end the stage with an exception, a
 * cancel or a failed result, and unloading detaches handlers, disposes the screen and reports a
 * cancel.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Analytics.EventStreaming;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Utils;
using Slots.Common.Analytics;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Exceptions;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Network;

namespace BrivaRix.Common.Stages.Lobby.DailyBonus
{
    public class DailyBonusSubStage : StageBase<DailyBonusStageParams, DailyBonusSubStageResult>
    {
        private readonly Slots.Common.Lobby.LobbyService _lobbyService;
        private readonly ScreenFactory _screenFactory;
        private readonly RequestFacade _requestFacade;
        private readonly AuthenticationFlowFacade _authenticationFlowFacade;

        private readonly Slots.Common.GameSession _gameSession;
        private readonly Slots.Common.DeviceInfo.UserSettings _userSettings;
        private readonly ISocialService _socialService;

        private FeaturesChecker.FeaturesChecker _featureChecker;

        protected Screens.DailyBonus.DailyBonusScreen _dailyBonusScreen;
        /// <summary>
        /// Shared by the handlers: SetWinInfo fills it from the spin reply, RecalculateDailyBonus
        /// and UpdateFriendsCount overwrite friend data and amounts, and OnBonusCollected reads
        /// TotalWinAmount from it.
        /// </summary>
        protected DailyBonusWinInfo _winInfo = new DailyBonusWinInfo();

        public DailyBonusSubStage(Slots.Common.GameSession gameSession,
                                  Slots.Common.DeviceInfo.UserSettings userSettings,
                                  Slots.Common.Lobby.LobbyService lobbyService,
                                  ScreenFactory screenFactory,
                                  RequestFacade requestFacade,
                                  ISocialService socialService,
                                  AuthenticationFlowFacade authenticationFlowFacade,
                                  FeaturesChecker.FeaturesChecker featureChecker)
        {
            _gameSession = gameSession;
            _userSettings = userSettings;
            _lobbyService = lobbyService;
            _screenFactory = screenFactory;
            _socialService = socialService;
            _requestFacade = requestFacade;
            _featureChecker = featureChecker;
            _authenticationFlowFacade = authenticationFlowFacade;
        }

        /// <summary>
        /// Null until the factory await in OnRun returns and again after OnUnload; the SafeCall
        /// requests pass this property as their view context.
        /// </summary>
        public override Screens.IViewContext Screen
        {
            get
            {
                return _dailyBonusScreen;
            }
        }

        protected async override void OnRun()
        {
            try
            {
                Analytics.Instance.ScreenShown("DailyBonus");
                _dailyBonusScreen = await _screenFactory.DailyBonus();
                // The modal is bound to StageCompletionSource.Task, so it stays up until the stage
                // completes by any path; the task is awaited only after Show and the event
                // subscriptions.
                var task = Parent.Screen.ShowModalScreen(_dailyBonusScreen, StageCompletionSource.Task);

                _dailyBonusScreen.Show(Parameters.DailyBonusInfo, Parameters.UserInfo);
                _dailyBonusScreen.SpinBtnClicked += OnSpinBtnClicked;
                _dailyBonusScreen.GetMoreBtnClicked += OnGetMoreBtnClicked;
                _dailyBonusScreen.BonusCollected += OnBonusCollected;
                _dailyBonusScreen.Canceled += OnDailyBonusCanceled;

                await task;
                // Reached only once the modal task finishes, that is after the stage has
                // completed.
                _screenFactory.ReleaseDailyBonusScreen();
            }
            catch (Exception ex)
            {
                // Lists which dependencies were null when the failure happened; the stage then
                // ends unsuccessfully with the caught exception kept as the inner exception.
                var debugLogMessage = "DailyBonusSubStage OnRun() ";
                if (_screenFactory == null)
                    debugLogMessage += "_screenFactory == null; ";
                if (_dailyBonusScreen == null)
                    debugLogMessage += "_dailyBonusScreen == null; ";
                if (Parent == null)
                    debugLogMessage += "Parent == null; ";
                else if (Parent.Screen == null)
                    debugLogMessage += "Parent.Screen == null; ";
                if (Parameters == null)
                    debugLogMessage += "Parameters == null; ";

                CompleteStage(new DailyBonusSubStageResult()
                    {
                        Success = false,
                        Exception = new Exception("Probably user relogin from SA to FB mode when Stage started to show. Message: "
                            + debugLogMessage, ex)
                    });
            }
        }

        /// <summary>
        /// A cancel from the screen gives an unsuccessful result that carries no exception.
        /// </summary>
        private void OnDailyBonusCanceled()
        {
            Complete(new DailyBonusSubStageResult() { Success = false });
        }

        /// <summary>
        /// Passes frame time to the screen only while it exists, so calls before OnRun's await or
        /// after unload do nothing.
        /// </summary>
        public override void Update(Evtero.GameTime time)
        {
            if (_dailyBonusScreen != null)
            {
                _dailyBonusScreen.Update(time);
            }
        }

        /// <summary>
        /// Handlers are removed before Dispose so the disposed screen can no longer reach the
        /// stage; the method ends by reporting an unsuccessful result, even when no screen was ever
        /// created.
        /// </summary>
        protected override void OnUnload()
        {
            base.OnUnload();

            if (_dailyBonusScreen != null)
            {
                _dailyBonusScreen.SpinBtnClicked -= OnSpinBtnClicked;
                _dailyBonusScreen.GetMoreBtnClicked -= OnGetMoreBtnClicked;
                _dailyBonusScreen.BonusCollected -= OnBonusCollected;
                _dailyBonusScreen.Canceled -= OnDailyBonusCanceled;
                _dailyBonusScreen.Dispose();
                _dailyBonusScreen = null;
            }

            OnDailyBonusCanceled();
        }

        /// <summary>
        /// The screen's shared flag passes straight through, and the amount is whatever _winInfo
        /// holds after the spin and any later recalculation.
        /// </summary>
        void OnBonusCollected(bool shared)
        {
            Complete(new DailyBonusSubStageResult()
                {
                    Success = true,
                    ShareInSocialNetwork = shared,
                    BonusAmount = _winInfo.TotalWinAmount
                });
        }

        private void Complete(DailyBonusSubStageResult result)
        {
            CompleteStage(result);
        }

        /// <summary>
        /// Being async void, it must catch its own errors: social network errors complete the stage
        /// with the exception, while AppException and cancellation cancel the stage.
        /// </summary>
        protected async void OnSpinBtnClicked()
        {
            try
            {
                // Only social-mode sessions check the friends permission first, so the friend data
                // is settled before the bonus request.
                if (_gameSession.AuthenticationState == AuthenticationState.Social)
                {
                    await UpdateFriendsCount();
                }

                // Passes -1 as the friend count, while RecalculateDailyBonus passes the real count
                // to the same call.
                var result = await _requestFacade.SafeCall(() => _lobbyService.CollectDailyBonusInfoAsync("whell_fortune", -1), Screen, CancellationToken, false);

                if (!result.Success)
                {
                    Analytics.Instance.DailyBonusCollectFailed();
                    Complete(new DailyBonusSubStageResult() { Success=false });

                }
                else
                {
                    Analytics.Instance.DailyBonusCollected();
                    _socialService.LogFBEvent("Daily Bonus Collected");
                    // The win info is filled before FinishWithSegment so the screen animates the
                    // server's result.
                    _winInfo.SetWinInfo(result.Result);
                    await _dailyBonusScreen.FinishWithSegment(_winInfo);
                }
            }
            catch (SocialNetworkException ex)
            {
                CompleteStageWithException(ex);
            }
            catch (AppException)
            {
                CancelStage();
            }
            catch (OperationCanceledException)
            {
                CancelStage();
            }
        }

        protected async Task UpdateFriendsCount()
        {
            // A non-empty list from CheckPermissions sets the win info friend count to -1, stores
            // zero game friends and pushes auth properties through the facade; an empty list
            // changes nothing.
            var permissions = await _socialService.CheckPermissions(new List<string> { "user_friends" });
            if (permissions.Count != 0)
            {
                _winInfo.FriendsCount = -1L;
                _userSettings.SocialNetworkUserInfo.GameFriendsCount = 0;
                await _authenticationFlowFacade.UpdateAuthPropertiesAsync();
            }
        }

        protected void CompleteStageWithException(Exception ex)
        {
            CompleteStage(new DailyBonusSubStageResult() { Exception = ex });
        }

        /// <summary>
        /// Used as the popup callback for RequestPermsWithPopup: it shows the upsell over the daily
        /// bonus screen, logs the show to analytics and the event stream, logs a grant only when
        /// the popup returns true, and returns that result.
        /// </summary>
        protected async Task<bool> ShowGetMorePopup()
        {
            var getMorePopup = await _screenFactory.GetSimplePopup<Screens.Popups.GetMorePopup>();
            Analytics.Instance.FbFriendsUpsellShown("Daily Bonus");
            EventStream.PostEvent(new FacebookEvent(FacebookEvents.FriendsUpsell).info("Daily Bonus"));
            bool grantedAccess = await _dailyBonusScreen.ShowModal(getMorePopup);
            if (grantedAccess)
            {
                Analytics.Instance.FbFriendsUpsellGranted();
                EventStream.PostEvent(new FacebookEvent(FacebookEvents.FriendsUpsellGranted));
            }
            return grantedAccess;
        }

        protected async void OnGetMoreBtnClicked()
        {
            try
            {
                var permissions = new List<string> { "user_friends" };
                var grantedAccess = await SocialServiceHelper.RequestPermsWithPopup(_socialService, ShowGetMorePopup, permissions);

                // Only a true result from the helper leads to recalculation and a score bar
                // refresh.
                if (grantedAccess)
                {
                    await RecalculateDailyBonus();
                    // The bar is redrawn from _winInfo even when there were no friends or the
                    // request failed, showing the old amounts or a zero friends bonus.
                    _dailyBonusScreen.SetScoreBarValues(_winInfo.DailyBonusAmount, _winInfo.FriendsBonusAmount, _winInfo.FriendsCount, _winInfo.HouseBonusAmount, _winInfo.HousePercent, 
                        _winInfo.Multiplier, _winInfo.TotalWinAmount);
                }
            }
            catch (SocialNetworkException ex)
            {
                CompleteStageWithException(ex);
            }
            catch (AppException)
            {
                CancelStage();
            }
            catch (OperationCanceledException)
            {
                CancelStage();
            }
        }

        /// <summary>
        /// Only social network errors are caught here; other exceptions go to the caller, where
        /// OnGetMoreBtnClicked cancels the stage on AppException or cancellation.
        /// </summary>
        public async Task RecalculateDailyBonus()
        {
            try
            {
                SocialNetworkFriend[] friends = await _socialService.GetFriends();

                _winInfo.FriendsCount = friends.GetLength(0);
                // With zero friends, nothing is saved and no request is sent, so the bonus amounts
                // stay as they were.
                if (_winInfo.FriendsCount > 0)
                {
                    // FriendsCount is a long and is cast to int here and in the request; for
                    // example, 12 friends store 12 game friends and send 12 to
                    // CollectDailyBonusInfoAsync.
                    _userSettings.SocialNetworkUserInfo.GameFriendsCount = (int)_winInfo.FriendsCount;
                    await _authenticationFlowFacade.UpdateAuthPropertiesAsync();

                    var result = await _requestFacade.SafeCall(() => _lobbyService.CollectDailyBonusInfoAsync("whell_fortune", (int)_winInfo.FriendsCount), Screen, CancellationToken, false);
                    if (result.Success)
                    {
                        _winInfo.DailyBonusAmount = result.Result.amount;
                        _winInfo.FriendsBonusAmount = result.Result.friendsAmount;
                        Analytics.Instance.DailyBonusFriendsCalc();
                    }
                    else
                    {
                        // A failed request zeroes only the friends bonus and keeps the earlier
                        // DailyBonusAmount.
                        _winInfo.FriendsBonusAmount = 0L;
                        Analytics.Instance.DailyBonusFriendsCalcFailed();
                    }
                }
            }
            catch (SocialNetworkException ex)
            {
                CompleteStageWithException(ex);
            }
        }
    }
}
