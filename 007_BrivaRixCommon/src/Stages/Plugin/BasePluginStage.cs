/*
 * Runs the level-up flow for a plugin (slot game) stage. OnLevelChanged raises the before and
 * after level-up events around ShowLevelUpPopup, which fetches user info and bonuses and shows the
 * popup. It may then show the rate-us popup and notify the golden room manager. After that it
 * tries, in order, the new-game-unlocked popup, the golden room popup and the mystery gift check.
 * The first of these that completes the stage stops the chain. The static _levelMysteryBox target
 * level links OnLevelChanged, CheckForRunMysteryGift and the mystery box notification.
 * Cancellation is caught and ends each flow quietly.
 */
using System.Linq;
using Slots.Common.Helpers;

namespace BrivaRix.Common.Stages.Plugin
{
    public abstract class BasePluginStage<T> : GameStageBase<T>
        where T : StageParamsBase
    {
        protected static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        protected readonly Slots.Common.IEventAggregator _eventAggregator;
        protected readonly StageManager _stageManager;
        protected readonly Evtero.Content.IContentManager _commonContentManager;
        protected readonly Slots.Common.Navigation.NavigationStackService _navigationStackService;
        protected readonly Slots.Common.Lobby.LobbyService _lobbyService;
        protected readonly Managers.SocialNetworkRewardController _socialNetworkRewardController;
        protected readonly Evtero.IComponentManager _componentManager;
        protected readonly Managers.TotalReward.TotalRewardController _totalRewardController;
        protected readonly Slots.Common.GameSession GameSession;
        protected readonly BrivaRix.Common.FeaturesChecker.FeaturesChecker _featuresChecker;
        protected readonly ApplicationEventsAggregator _applicationEventsAggregator;

        protected readonly Screens.ViewContextImpl _screen;
        protected readonly PluginRequestFacade _pluginRequestFacade;
        protected readonly Slots.Common.DeviceInfo.UserSettings _userSettings;
        protected readonly Slots.Common.Lobby.BonusService _bonusService;
        protected Stages.Panels.TopPanelControllerBase _topPanelController;
        protected readonly Managers.GoldenRoomManager _goldenRoomManager;
        protected PluginContestsController _contestController;
        /// <summary>
        /// Holds the level at which the mystery gift is due, and 0 means no target. It is static,
        /// so every stage built on the same closed type T shares one value. OnLevelChanged sets it,
        /// and CheckForRunMysteryGift reads it and then resets it.
        /// </summary>
        protected static int _levelMysteryBox = 0;
        /// <summary>
        /// Non-null only while the notification is on screen. CheckForRunMysteryGift relies on this
        /// to avoid showing a second one.
        /// </summary>
        protected Screens.Popups.MysteryGift.MysteryBoxNotification _mysteryBoxNotification;
        private Slots.Common.Authentication.SocialNetwork.ISocialService _socialService;

        public override Screens.IViewContext Screen
        {
            get { return _screen; }
        }

        protected BasePluginStage(Managers.TotalReward.TotalRewardController totalRewardController,
            Slots.Common.GameSession gameSession,
            Evtero.IComponentManager componentManager,
            Managers.SocialNetworkRewardController socialNetworkRewardController,
            Slots.Common.IEventAggregator eventAggregator,
            StageManager stageManager,
            Evtero.Content.IContentManager commonContentManager,
            Slots.Common.Navigation.NavigationStackService navigationStackService,
            Slots.Common.Lobby.LobbyService lobbyService,
            BrivaRix.Common.FeaturesChecker.FeaturesChecker featuresChecker,
            ApplicationEventsAggregator applicationEventsAggregator,
            StageFactory stageFactory,
            ScreenFactory screenFactory,
            Slots.Common.Authentication.Flow.AuthenticationFlowFacade authenticationFlowFacade,
            Managers.SocialSharing.SocialSharingService socialSharingService,
            Managers.Plugins.PluginsManager pluginsManager,
            Slots.Common.IPluginFactory pluginsFactory,
            Slots.Common.Machines.IMachineManager machineManager,
            Slots.Common.IApplicationMarketplace applicationMarketplace,
            Slots.Common.DeviceInfo.UserSettings userSettings,
            RequestFacade requestFacade,
            Screens.ViewContextImpl slotScreen,
            Slots.Common.Lobby.BonusService bonusService,
            Managers.GoldenRoomManager goldenRoomManager,
            Slots.Common.Authentication.SocialNetwork.ISocialService socialService)
            : base(stageFactory, screenFactory, authenticationFlowFacade, socialSharingService,
                pluginsManager, pluginsFactory, machineManager, applicationMarketplace, requestFacade)
        {
            GameSession = gameSession;
            _totalRewardController = totalRewardController;
            _userSettings = userSettings;
            _componentManager = componentManager;
            _socialNetworkRewardController = socialNetworkRewardController;
            _eventAggregator = eventAggregator;
            _stageManager = stageManager;
            _commonContentManager = commonContentManager;
            _navigationStackService = navigationStackService;
            _lobbyService = lobbyService;
            _featuresChecker = featuresChecker;
            _applicationEventsAggregator = applicationEventsAggregator;
            _screen = slotScreen;
            _bonusService = bonusService;
            // Pairs the shared request facade with this stage's screen, for the user-info request
            // in ShowLevelUpPopup.
            _pluginRequestFacade = new PluginRequestFacade(requestFacade, _screen);

            _goldenRoomManager = goldenRoomManager;
            _socialService = socialService;
        }

        /// <summary>
        /// Returns true only when the player accepts an unlocked game and the stage is completed.
        /// First requires a game with id 1 in GamesInfo; otherwise it throws, and only cancellation
        /// is caught here.
        /// </summary>
        protected async System.Threading.Tasks.Task<bool> ShowNewGameUnlockedForLevel(int level)
        {
            try
            {
                var gamesLastLevel = GameSession.GamesInfo.games.First(g => g.id == 1).subGames.Where(g => g.levelTypeId == level);

                foreach (var subGame in gamesLastLevel.Where(g => g.roomType == Slots.Common.Lobby.Model.Games.RoomType.SLOT))
                {
                    // Availability is worked out before the upcoming check and passed to the
                    // popup. The popup is shown even when the game is not playable yet, for
                    // example when it is not downloaded.
                    var available = _pluginsManager.IsGameSupported(subGame.gameSubTypeId) &&
                                   _pluginsManager.IsAvaiable(subGame) &&
                                   !_pluginsManager.NeedApplicationUpdate(subGame) &&
                                   _machineManager.IsDownloaded(subGame.gameSubTypeId);

                    // Upcoming sub-games never get a popup.
                    if (subGame.upcomming)
                    {
                        continue;
                    }

                    var popup = await _screenFactory.NewGameUnlockedPopup().WithCancellation(CancellationToken);
                    // When SetUnlockedGame returns false, no popup is shown and the loop moves to
                    // the next sub-game.
                    if (popup.SetUnlockedGame(subGame.gameSubTypeId, available))
                    {
                        var result = await Screen.ShowModal(popup);
                        // Declining keeps the loop going, so several popups can appear one after
                        // another for the same level. Accepting completes the stage with that
                        // sub-game's result and skips the rest.
                        if (result)
                        {
                            var stageResult = GetStageResult(subGame);
                            this.CompleteStage(stageResult);
                            return true;
                        }
                    }
                }
            }
            catch (System.OperationCanceledException) { }

            // Reached when no game was accepted or the flow was cancelled.
            return false;
        }

        protected async System.Threading.Tasks.Task ShowRateUs()
        {
            try
            {
                // Saved before the popup so that, if the flow is cancelled, the settings still
                // show a pending response that has to be resent.
                _userSettings.RateUsRateAction = Slots.Common.Lobby.Model.RateAction.RespondLater;
                _userSettings.ShouldResendRateUsResult = true;

                var popup = await _screenFactory.CallToRatePopup.WithCancellation(CancellationToken);
                var result = await Screen.ShowModal(popup);
                // Stored right away, so the player's choice is kept even if the server call below
                // fails.
                var action = ConvertTo(result);
                _userSettings.RateUsRateAction = action;

                try
                {
                    // The resend flag is cleared, and the action reset to RespondLater, only after
                    // the server call succeeds. On an AppException both keep their values.
                    await _requestFacade.CallAndRepeatWhileFails(() => _lobbyService.RateAppAsync(action), Screen, CancellationToken, true);
                    _userSettings.ShouldResendRateUsResult = false;
                    _userSettings.RateUsRateAction = Slots.Common.Lobby.Model.RateAction.RespondLater;
                }
                catch (Slots.Common.Exceptions.AppException e)
                {
                    Log.ErrorException("Rate us server call FAIL", e);
                }

                // The store rate page opens whether or not the server call succeeded.
                if (result == Screens.Popups.CallToRatePopupResult.RateNow)
                {
                    _applicationMarketplace.OpenRatePage();
                }
            }
            catch (System.OperationCanceledException) { }
        }

        /// <summary>
        /// Any popup result other than the three mapped ones throws NotSupportedException.
        /// ShowRateUs does not catch this, because it only catches cancellation.
        /// </summary>
        private Slots.Common.Lobby.Model.RateAction ConvertTo(Screens.Popups.CallToRatePopupResult result)
        {
            switch (result)
            {
                case Screens.Popups.CallToRatePopupResult.Later:
                    return Slots.Common.Lobby.Model.RateAction.RespondLater;
                case Screens.Popups.CallToRatePopupResult.No:
                    return Slots.Common.Lobby.Model.RateAction.NeverRespond;
                case Screens.Popups.CallToRatePopupResult.RateNow:
                    return Slots.Common.Lobby.Model.RateAction.Agree;
                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Awaiter.Release sits in finally, so the waiting side resumes after cancellation or a
        /// failure as well as after normal completion. Result is set to true only when a new game
        /// was accepted.
        /// </summary>
        protected async void OnLevelChanged(ReelsEngine.Awaiter<bool> awaiter, global::Plugin.LevelChangedEventArgs args)
        {
            try
            {
                //Mysterybox
                if (this.GameSession.CurrentLevel < this.GameSession.MysteryGiftLevel)
                {
                    // The target is set only while the player is below the mystery gift level and
                    // group B or C is enabled. Otherwise the earlier value stays.
                    if (this._featuresChecker.IsEnabled(BrivaRix.Common.FeaturesChecker.FeatureType.MysteryGiftGroupB))
                    {
                        _levelMysteryBox = (int)this.GameSession.MysteryGiftLevel;
                    }
                    else if (this._featuresChecker.IsEnabled(BrivaRix.Common.FeaturesChecker.FeatureType.MysteryGiftGroupC))
                    {
                        _levelMysteryBox = (int)this.GameSession.MysteryGiftLevel;
                    }
                }
                await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.BeforeLevelUpPopup);
                Slots.Common.Plugin.Model.RateStatus rateStatus = args.RateStatus;

                // A null response means the player signed in again while sharing, and every
                // follow-up step is skipped.
                var response = await ShowLevelUpPopup(args.LevelRewards);
                await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.AfterLevelUpPopup);

                if (response != null)
                {
                    // The rate-us popup appears only on reaching level 8, and only when the plugin
                    // reports rating as available.
                    if (response.userLevel.level == 8 && rateStatus == Slots.Common.Plugin.Model.RateStatus.Available)
                    {
                        await ShowRateUs();
                    }

                    _goldenRoomManager.HandleLevelUp();

                    // Accepting a new game ends the stage, so the golden room and mystery gift
                    // steps are skipped.
                    if (await ShowNewGameUnlockedForLevel(response.userLevel.level))
                    {
                        awaiter.Result = true;
                    }
                    else if (await _goldenRoomManager.ShowGoldenRoomPopupOnLevelUp())
                    {
                        // For example, at level 5 with a target of 10, the pending mystery box is
                        // dropped before returning to the lobby for the golden room.
                        if (this.GameSession.CurrentLevel < _levelMysteryBox)
                        {
                            _levelMysteryBox = 0;
                        }

                        this.CompleteStage(new BackToLobbyPluginStageResult() { GoldenRoom = true });
                    }
                    else
                    {
                        await CheckForRunMysteryGift();
                    }    
                }
            }
            catch (System.OperationCanceledException) { }
            finally
            {
                awaiter.Release();
            }
        }

        /// <summary>
        /// Returns the fresh user info, or null when sharing led to a new sign-in.
        /// </summary>
        private async System.Threading.Tasks.Task<Slots.Common.Lobby.Model.UserInfo.GetUserInfoResponse> ShowLevelUpPopup(Slots.Common.Plugin.Model.LevelRewards levelRewards)
        {
            Screens.Popups.LevelUp.NewLevelUpPopup popup;
            Slots.Common.Lobby.Model.UserInfo.GetUserInfoResponse response;

            using (Static.OverlayManager.ShowGlobalOverlay(""))
            {
                // The user-info request starts before the popup is created, so loading the popup
                // and the request overlap under the overlay.
                var userInfoTask = _pluginRequestFacade.CallAndRepeatWhileFails(() => _lobbyService.GetUserInfoAsync(), CancellationToken);
                popup = await _screenFactory.NewLevelUpPopup().WithCancellation(CancellationToken);
                response = await userInfoTask;

                _eventAggregator.SendMessage(new Slots.Common.Events.LevelUpEvent(response.userLevel.level));

                // Stored on the session because GetBonusIdMysteryGift reads these bonuses later in
                // the same level-up.
                GameSession.UserBonusInfo = await _requestFacade.CallAndRepeatWhileFails(() => _bonusService.GetUserBonusesAsync(), Screen, CancellationToken, true);

                popup.Init(levelRewards.rewardCointAmount, _totalRewardController.GetStatusPointsForLevelup(), response.userLevel.level, _socialService.IsSharingEnabled());
                // Runs after GetStatusPointsForLevelup has been read for the popup, so the popup
                // shows the points from before this call.
                _totalRewardController.HandleLevelUp();
            }

            // Shown after the overlay is disposed. The popup is disposed once it closes.
            var result = await Screen.ShowModal(popup);
            popup.Dispose();

            if (result == Screens.Popups.LevelUp.LevelUpPopupResult.CloseAndShare)
            {
                var sharingResult = await TryShare(new Managers.SocialSharing.LevelUpSharing(response.userLevel.level));
                if (sharingResult == BonusSharingResult.ReloginedToSocialNetwork)
                {
                    return null;
                }
            }

            return response;
        }

        /// <summary>
        /// The sub-stage runs when a mystery gift bonus exists or the current level equals the
        /// target. For example, with a target of 10, level 10 runs the sub-stage, while level 7
        /// shows a notification for level 10. In both cases the target is reset to 0 afterwards.
        /// </summary>
        protected async System.Threading.Tasks.Task CheckForRunMysteryGift()
        {
            try
            {
                int bonusId = this.GetBonusIdMysteryGift();
                if (bonusId > 0 || this.GameSession.CurrentLevel == BasePluginStage<T>._levelMysteryBox)
                {
                    Stages.MysteryGift.MysteryGiftSubStage subStage = this.StageFactory.MysteryGiftSubStage();
                    subStage.Initiliaze(bonusId);

                    Stages.MysteryGift.MysterySubStageResult result = await this.ShowSubStage<StageParamsBase, Stages.MysteryGift.MysterySubStageResult>(subStage, StageParamsBase.Empty);
                    // A failed sub-stage sends the player back to the lobby and returns early, so
                    // the target is not reset on this path.
                    if (!result.Succeed)
                    {
                        this.CompleteStage(new BackToLobbyPluginStageResult());
                        return;
                    }
                }
                else if (this.GameSession.CurrentLevel < _levelMysteryBox && this._mysteryBoxNotification == null)
                {
                    this._mysteryBoxNotification = await this._screenFactory.MysteryBox().WithCancellation(this.CancellationToken);
                    this._mysteryBoxNotification.Initiliaze(_levelMysteryBox);
                    this._mysteryBoxNotification.Close += this.MysteryBoxNotificationOnClose;
                    this._componentManager.Add(this._mysteryBoxNotification.SceneObject);
                    this._mysteryBoxNotification.StartAnimation();
                }

                // Clears the target once it has been handled or notified, so the next level-up has
                // to set it again.
                _levelMysteryBox = 0;
            }
            catch (System.OperationCanceledException) { }
        }

        protected override void OnUnload()
        {
            // Removes any notification still on screen when the stage unloads.
            this.MysteryBoxNotificationOnClose(false);
        }

        /// <summary>
        /// Returns the id of the first bonus of type MYSTERY_GIFT. It returns 0 when the bonus info
        /// or its list is null, or when no such bonus exists.
        /// </summary>
        private int GetBonusIdMysteryGift()
        {
            if (this.GameSession.UserBonusInfo != null && this.GameSession.UserBonusInfo.userBonuses != null)
            {
                foreach (Slots.Common.Lobby.Model.Bonus.Bonus bonus in GameSession.UserBonusInfo.userBonuses)
                {
                    if (bonus.bonusType == "MYSTERY_GIFT")
                    {
                        return bonus.bonusId;
                    }
                }
            }
            return 0;
        }

        protected void OnSpinPressed()
        {
            // This class never assigns _contestController, so it must be non-null before a spin
            // reaches this point.
            _contestController.OnSpin();
        }

        /// <summary>
        /// Can be called more than once. It unsubscribes, removes the scene object, disposes the
        /// notification and nulls the field, which lets CheckForRunMysteryGift show a new
        /// notification later. isClicked is not used here.
        /// </summary>
        protected void MysteryBoxNotificationOnClose(bool isClicked)
        {
            if (this._mysteryBoxNotification != null)
            {
                this._mysteryBoxNotification.Close -= this.MysteryBoxNotificationOnClose;
                this._componentManager.Remove(this._mysteryBoxNotification.SceneObject);
                this._mysteryBoxNotification.Dispose();
                this._mysteryBoxNotification = null;
            }
        }
    }
}
