using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics.Drawables;
using BrivaRix.Android.Common.Data.Bonus.Daily;
using BrivaRix.Android.Common.InAppMessages.Validator;
using BrivaRix.Android.Common.MachineDownload;
using BrivaRix.Android.Common.ReferFriend;
using BrivaRix.Android.Common.Tutorial;
using BrivaRix.Android.Features.Managers;
using BrivaRix.Android.Stages;
using BrivaRix.Android.Stages.ScreenProviders.Lobby;
using BrivaRix.Common.Exceptions;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Machines;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.CouponManager;
using BrivaRix.Common.Managers.Gifts;
using BrivaRix.Common.Managers.Guru;
using BrivaRix.Common.Managers.InbuildContest;
using BrivaRix.Common.Managers.InterfacesTR;
using BrivaRix.Common.Managers.Payments;
using BrivaRix.Common.Managers.RateUs;
using BrivaRix.Common.Managers.Rewards.LobbyChip;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Modes;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Screens.MiniInfos;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Shop;
using BrivaRix.Common.Stages.Lobby.InApp;
using BrivaRix.Common.Stages.Panels;
using BrivaRix.Common.Stages.Plugin;
using BrivaRix.Common.Storage;
using Java.Util.Concurrent.Atomic;
using Evtero;
using NLog;
using Plugin.Common;
using ReelsEngine.Graphics.Common;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Cache;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Lobby.Model.InApp;
using Slots.Common.Lobby.Model.Jackpot;
using Slots.Common.Lobby.Model.Seasons;
using Slots.Common.Lobby.Promo;
using Slots.Common.Lobby.SegmentAudiences;
using Slots.Common.Lobby.SpecialAssets;
using Slots.Common.Payments;
using Slots.Common.PushNotifications;
using Slots.Common.Utils;
using ServiceStack.Text;
using Guru.Services;
using Android.Content;
using BrivaRix.Common.Helpers.Base;
using Slots.Common.HttpRequests;
using System.Collections;
using System.Collections.Concurrent;

namespace BrivaRix.Common.Stages.Lobby
{
    public partial class LobbyStage : GameStageBase<LobbyStageParams>, IListener<MachineDownloadStartEvent>, IListener<MachineDownloadProgressEvent>,
        IListener<MachineDownloadFinishEvent>, IListener<MachineDownloadShowIconEvent>, IListener<MachineDownloadHideIconEvent>, IListener<PurchaseRestoredEvent>, IListener<CollectMGAPEvent>, IListener<CollectSBRRespinEvent>
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Logs in the daily bonus only while the daily bundle is active, and shows the popup only
        /// when that login reports the bonus as activated. The hamburger menu indicator is
        /// refreshed in every case, including when no bonus was given.
        /// </summary>
        protected virtual async Task ProccessDailyBonus()
        {
            var bonusActivated = false;
            if (_lobbyBonusController.IsDailyBundleActive())
            {
                bonusActivated = await _lobbyBonusController.DailyBonusLoginAsync();
            }
            if (bonusActivated)
            {
                await _lobbyBonusController.ShowDailyBonusPopupAsync();
            }

            UpdateHamburgarMenuIndicator();
        }

        


        /// <summary>
        /// A hello-again bundle takes the place of the welcome popup. Only the hello-again path
        /// stores its result in Parameters.WelcomePopupResult.
        /// </summary>
        protected virtual async Task WelcomeFlow()
        {
            if (Parameters.HelloAgainDataBundle != null)
            {
                Parameters.WelcomePopupResult = await ShowHelloAgainPopup();
            }
            else
                await ShowWelcomePopup();
        }

        /// <summary>
        /// Builds a message naming each dependency found null at the time of the failure, then
        /// always throws it as an AnalyticException that wraps the original error. Checks on nested
        /// members are guarded so that building the message never dereferences null.
        /// </summary>
        private void ThrowAnalyticsException(Exception e)
        {
            string stringException = "LobbyStage OnRun() ";
            if (Parameters == null)
                stringException += "Parameters == null";
            if (_userSettings == null)
                stringException += "_userSettings == null";
            if (_eventAggregator == null)
                stringException += "_eventAggregator == null";
            if (_bottomPanelController == null)
                stringException += "_bottomPanelController == null";
            if (_giftManager == null)
                stringException += "_giftManager == null";
            if (_totalRewardController == null)
                stringException += "_totalRewardController == null";
            if (_gameSession == null)
                stringException += "_gameSession == null";
            else if (_gameSession.UserInfo == null)
                stringException += "_gameSession.UserInfo == null";
            if (_gameSession != null && _gameSession.SessionInfo == null)
                stringException += "_gameSession.SessionInfo == null";
            if (Screen == null)
                stringException += "Screen == null";
            if (_tutorialManager == null)
                stringException += "_tutorialManager == null";
            // The else branch runs only when Parameters and Parameters.UserInfo are both non-null,
            // so reading userInfo there cannot fail.
            if (Parameters != null && Parameters.UserInfo == null)
                stringException += "Parameters.UserInfo == null";
            else if (Parameters != null && Parameters.UserInfo.userInfo == null)
                stringException += "Parameters.UserInfo.userInfo == null";
            if (_socialNetworkRewardController == null)
                stringException += "_socialNetworkRewardController == null";
            if (_lobbyBonusController == null)
                stringException += "_lobbyBonusController == null";
            if (_contestsController == null)
                stringException += "_contestsController == null";
            if (_contestsController == null)
                stringException += "_contestsController == null";
            if (_socialSharingService == null)
                stringException += "_socialSharingService == null";
            throw new AnalyticException(stringException, e);
        }

          /// <summary>
          /// Async void, so callers cannot await it and exceptions are not returned to them. The
          /// old promo, in-app notification and event subscriptions are removed on the game thread
          /// before a new promo is built. A null inApps collection is passed on to SetPromo as it
          /// is.
          /// </summary>
          private async void UpdateMarketingArea(IReadOnlyCollection<MessageItem> inApps = null)
        {
            await Dispatcher.ToGameThreadAsync(() =>
            {
                _lobbyScreen.UnSubscribeMarketingAreaEvent();
                _lobbyScreen.RemovePromo();
                _lobbyScreen.RemoveInAppNotification();
                // The field is cleared first so that nothing touches the old area while SetPromo
                // is still loading the new one.
                _marketingArea = null;
            });
            _marketingArea = await _lobbyScreen.SetPromo(Parameters, _streamManager, inApps);

            // When no promo area is built, no click handler is attached and the lobby has no
            // marketing area.
            if (_marketingArea == null)
                return;

            // Handlers are attached on the game thread, after the field already holds the new
            // area.
            await Dispatcher.ToGameThreadAsync(() =>
            {
                _lobbyScreen.MarketingAreaClick += _lobbyScreen_MarketingAreaClick;
                _lobbyScreen.SubscribeMarketingAreaEvents();
            });
        }

         /// <summary>
         /// Sends the stored rate action and logs any failure, so a network error here never
         /// reaches the caller.
         /// </summary>
         private async void EnsureRateUsSend()
         {
             try
             {
                 await _lobbyService.RateAppAsync(_userSettings.RateUsRateAction);
             }
             catch (Exception ex)
             {
                 Log.Error(ex.Message, ex);
             }
         }

        private async Task ShowPurchaseRestoredPopup()
        {
            var popup = _screenFactory.GetPopup().SuccessfullRestoring();
            popup.Show();
            await popup.Wait();
        }      

        public async void ShowKeepFavoriteGamesPopup()
        {
            var popup =  _screenFactory.GetPopup().KeepFavoriteGamesPopup(OpenFriendsClick);
            await popup.ShowAndWaitAsync();
        }

        /// <summary>
        /// Async void. The HelloAgainPopupException thrown from the catch block is not returned to
        /// the caller. The popup is only shown and not awaited, unlike ShowHelloAgainPopup.
        /// </summary>
        private async void ProcessHelloAgainPopup()
        {
            try
            {
                var shareContent = await _socialSharingService.GetPrepareShareContentForPopup();

                var helloAgainPopup = _screenFactory.GetPopup().HelloAgainAfterIdleTimePopup(shareContent,
                    Parameters.HelloAgainDataBundle.HasNotSeenCount, Parameters.HelloAgainDataBundle.HoursPassedSinceLastLogin);
                helloAgainPopup.Show();
            }
            catch (Exception e)
            {
                throw new HelloAgainPopupException("ProcessHelloAgainPopup error.", e);
            }
        }

        private async Task InitializePersonalOffers()
        {
            try
            {
                await _personalOffersService.FetchAndPrepareOffersAsync();
            }
            catch (Exception e)
            {
                throw new PersonalOfferCreationException("InitializePersonalOffers error.", e);
            }
        }

        /// <summary>
        /// Waits for the share content, shows the popup and waits for it to close, then returns the
        /// choice the user made. Every failure is wrapped in HelloAgainPopupException.
        /// </summary>
        private async Task<HelloAgainPopupResult> ShowHelloAgainPopup()
        {
            try
            {
                var socialShareContentTask = _socialSharingService.GetPrepareShareContentForPopup();
                await Task.WhenAll(socialShareContentTask);

                var helloAgainPopup = _screenFactory.GetPopup().HelloAgainAfterIdleTimePopup(socialShareContentTask.Result,
                    Parameters.HelloAgainDataBundle.HasNotSeenCount, Parameters.HelloAgainDataBundle.HoursPassedSinceLastLogin);
                await helloAgainPopup.ShowAndWaitAsync();
                // Result is read only after ShowAndWaitAsync finishes, so it holds the user's
                // final choice.
                return helloAgainPopup.Result;
            }
            catch (Exception e)
            {
                throw new HelloAgainPopupException("ShowHelloAgainPopup error.", e);
            }
        }

        private async Task ShowWelcomePopup()
        {
            try
            {
                var shareContent = await _socialSharingService.GetPrepareShareContentForPopup();

                var welcomePopup = _screenFactory.GetPopup().WelcomePopup(shareContent);
                await welcomePopup.ShowAndWaitAsync();
            }
            catch (Exception e)
            {
                throw new WelcomePopupException("ShowWelcomePopup error", e);
            }
        }

        /// <summary>
        /// Does nothing when there is no featured machine, no lobby screen, or the screen does not
        /// support a featured machine. The field is copied to a local so that a single value is
        /// checked and used.
        /// </summary>
        private void TryInitFeaturedMachine()
        {
            var featuredMachineId = _pluginsManager.GetFeaturedMachine();
            var lobbyScreen = _lobbyScreen;
            if (featuredMachineId == null || lobbyScreen == null || !lobbyScreen.FeaturedMachineSupported)
                return;

            SetFeaturedMachineAsync(featuredMachineId.gameSubTypeId);
        }

        private async void OpenFriendsClick()
        {
            if (_friendManager.IsAuthenticated)
                _lobbyScreen.GoToFriendsMode(false, _compatibilityManager.HasTablet);
            else
            {
                var userInfo = Parameters.UserInfo;
                // For a player not signed in to Facebook, opens the link screen with no linking
                // credit. UpdateLobbyScreen is passed so the lobby can refresh after linking.
                var screen = await _screenFactory.GetLinkToFacebookScreenAsync(userInfo, CreditsOnLinking.NoCreditToLink, _streamManager, _gameSession.UserInfo, UpdateLobbyScreen);
                screen.Show();
            }
        }

        /// <summary>
        /// A null input gives null, which ShowInApps treats as nothing to show.
        /// </summary>
        private async Task<IEnumerable<MessageItem>> PreCheckInApps(IEnumerable<MessageItem> messages)
        {
            if (messages == null)
                return null;

            return await new InAppsValidator(_lobbyService).ValidateInApps(messages);
        }

        /// <summary>
        /// Shows the chain that starts at the first message and waits for it to finish. Only then
        /// does it prefetch header images for the next five messages, indexes 1 to 5. With 3
        /// messages, indexes 1 and 2 are prefetched.
        /// </summary>
        private async Task ShowInApps(IEnumerable<MessageItem> messages)
        {
            if (messages == null || _lobbyScreen == null)
                return;

            // Select is lazy, so the later ToList builds new popup objects rather than reusing the
            // one already shown.
            var popups = messages.Select(m => new InAppMessagePopup(m, _streamManager));
            await ShowInApp(popups.FirstOrDefault());

            var popupList = popups.ToList();
            // Try to download images for next 5 inapps
            for (var i = 1; i < 6 && i < popupList.Count; ++i)
            {
                popupList[i].DownloadHeaderImageAsync();
            }
        }

        /// <summary>
        /// Exchanges the coupon token for a reward. A free spin in the reward is published before
        /// the reward window is queued for idle time. Failures are only logged.
        /// </summary>
        private async void GiveCoupon(string couponToken)
        {
            try
            {
                var rewardMessage = await _lobbyService.GrantReward(couponToken);
                _eventAggregator.Publish(new PopupShowEvent());
                if (rewardMessage.Freespin != null)
                    _eventAggregator.Publish(rewardMessage.Freespin);
                ActionOnIdle(async () => await _couponManager.ShowRewardWindowOnParametersAsync(rewardMessage));
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Shows popups one after another by following NextInApp until it is null. Each header
        /// image is downloaded before its popup is shown.
        /// </summary>
        private async Task ShowInApp(InAppMessagePopup popup)
        {
            if (popup == null)
                return;

            await popup.DownloadHeaderImageAsync();
            popup.Show();
            await popup.ShowAndWaitAsync();
            await ShowInApp(popup.NextInApp);
        }
    }
}
