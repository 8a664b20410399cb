/*
 * Runs one slot machine game as an application stage and swaps it for bonus mini-games when the
 * slot asks. OnLoad wires the screen, top panel, request-facade error events and contest
 * controller; OnRun then builds the slot from the factory, initializes it on a worker task behind
 * a preloader, attaches the slot and contest panel, and collects pending rewards and the MGAP
 * bonus. While the game runs, handlers on the slot's events and on both event aggregators show
 * win, rate-us, level and double-XP popups, share results, and move between slot and bonus game.
 * OnUnload undoes the subscriptions and tears the scene down on the game thread. The fields
 * _currentSlot, _preloader and _bonusGame are shared by all these paths: a non-null preloader
 * means loading is under way, and a non-null bonus game means it is on screen instead of the slot.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Bonuses;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.Contests;
using BrivaRix.Common.Managers.Payments;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Managers.SocialSharing;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Plugin;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Slot;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.Panels;
using BrivaRix.Common.Stages.Plugin;
using BrivaRix.Common.Stages.PreLobby;
using BrivaRix.Common.Stages.Slot.SlotListeners;
using Evtero;
using Evtero.Scene;
using Plugin;
using Plugin.Common;
using Plugin.Common.Minigame;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events;
using Plugin.Common.Slot.Events.ExtraWinEvents;
using Plugin.MiniGame;
using ReelsEngine;
using ReelsEngine.BaseGame;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Lobby.Model.UserInfo;
using Slots.Common.Machines;
using Slots.Common.Navigation;
using Slots.Common.Payments;
using Slots.Common.Plugin;
using Slots.Common.Plugin.Model;

#pragma warning disable 4014

namespace BrivaRix.Common.Stages.Slot
{
    /// <summary>
    /// Each IListener interface lets the stage receive that message once it registers itself: the
    /// general aggregator in OnLoad and SlotEventModel.Aggregator in Subscribe.
    /// </summary>
    public class SlotStage : BasePluginStage<SlotStageParams>,
        IListener<ShowNormalEvent>,
        IListener<OnBonus>,
        IListener<SocialSharingMessage>,
        IListener<RateUs>,
        IListener<LevelReward>,
        IListener<FreeDoubleXP>,
        IListener<InternalAnimation>,
        IListener<CollectMGAPEvent>
    {
        /// <summary>
        /// Back action used after OnRun ends, whatever the outcome; it routes through
        /// OnNavigateBack, so back closes the bonus game first if one is open, otherwise leaves the
        /// stage.
        /// </summary>
        private readonly BackSupportAction _finishStageBack;

        /// <summary>
        /// Builds the per-game slot listeners that AddListeners collects into _listeners.
        /// </summary>
        private readonly SlotListenerProvider _slotListenerProvider;

        /// <summary>
        /// Set in OnRun from the factory and cleared in the unload callback; it stays null if the
        /// factory throws, which is why UnSubscribe and the cancel path check it.
        /// </summary>
        private GraphicsSlotGame<BaseReelsGame> _currentSlot;
        /// <summary>
        /// Non-null only between preloader creation and its removal after the slot initializes;
        /// IsLoadingInProgress is derived from it.
        /// </summary>
        private Preloader _preloader;

        /// <summary>
        /// Used twice: once at the end of OnRun and again whenever a CollectMGAPEvent arrives after
        /// loading.
        /// </summary>
        private MGAPBonus _mgap;

        /// <summary>
        /// Set in LaunchBonus and cleared in DestroyBonus; IsBonusGame, CollectMGAP and
        /// OnNavigateBack read it to tell whether the mini-game is showing.
        /// </summary>
        private IBonusGamePlugin _bonusGame;

        /// <summary>
        /// Handed to every bonus mini-game created in ProcessBonusGame.
        /// </summary>
        private ISocialService _socialService;

        public bool IsBonusGame
        {
            get { return _bonusGame != null; }
        }

        public GameSubType CurrentGame
        {
            get { return Parameters.GameInfo; }
        }

        public override ReloginTarget ReloginTarget
        {
            get { return ReloginTarget.Slot; }
        }

        /// <summary>
        /// Casts the factory held by the base stage with "as", so it yields null if that factory is
        /// of another type; every slot and bonus game is created through it.
        /// </summary>
        private SlotGameFactory SlotGameFactory
        {
            get { return _pluginsFactory as SlotGameFactory; }
        }

        /// <summary>
        /// Works because the constructor passes a new SlotScreen to the base as the stage's screen.
        /// </summary>
        private SlotScreen SlotScreen
        {
            get { return _screen as SlotScreen; }
        }

        private TopPanelController TopPanelControllerInstance
        {
            get { return _topPanelController as TopPanelController; }
        }

        /// <summary>
        /// Lets Handle(CollectMGAPEvent) ignore requests that arrive while the slot is still
        /// initializing.
        /// </summary>
        private bool IsLoadingInProgress
        {
            get { return _preloader != null; }
        }

        /// <summary>
        /// Filled by AddListeners, removed from the slot aggregator in UnSubscribe, then told
        /// SlotWillBeUnload and cleared in the unload callback.
        /// </summary>
        private readonly List<AbstractSlotListener> _listeners = new List<AbstractSlotListener>();

        /// <summary>
        /// The base constructor runs first, so the factory and request facade it stores are already
        /// available to the body below.
        /// </summary>
        public SlotStage(
            [NotNull] TotalRewardController totalRewardController,
            [NotNull] GoldenRoomManager goldenRoomManager,
            [NotNull] SocialNetworkRewardController socialNetworkRewardController,
            [NotNull] StageFactory stageFactory,
            [NotNull] StageManager stageManager,
            [NotNull] IComponentManager componentManager,
            [NotNull] ScreenFactory screenFactory,
            [NotNull] AuthenticationFlowFacade authenticationFlowFacade,
            [NotNull] SocialSharingService socialSharingService,
            [NotNull] PluginsManager pluginsManager,
            [NotNull] SlotGameFactory slotGameFactory,
            [NotNull] IMachineManager machineManager,
            [NotNull] IApplicationMarketplace applicationMarketplace,
            [NotNull] UserSettings userSettings,
            [NotNull] NavigationStackService navigationStackService,
            [NotNull] IEventAggregator eventAggregator,
            [NotNull] GameSession gameSession,
            [NotNull] LobbyService lobbyService,
            [NotNull] RequestFacade requestFacade,
            [NotNull] ApplicationEventsAggregator applicationEventsAggregator,
            [NotNull] Evtero.Content.IHierarchicContentManager commonContentManager, [NotNull] FeaturesChecker.FeaturesChecker featuresChecker, [NotNull] BonusService bonusService,
            [NotNull] MGAPBonus mgap, [NotNull] ISocialService socialService)
            : base(
                totalRewardController, 
                gameSession,
                componentManager,
                socialNetworkRewardController, 
                eventAggregator,
                stageManager, 
                commonContentManager,
                navigationStackService,
                lobbyService, 
                featuresChecker,
                applicationEventsAggregator, 
                stageFactory, 
                screenFactory, 
                authenticationFlowFacade, 
                socialSharingService,
                pluginsManager, 
                slotGameFactory, 
                machineManager, 
                applicationMarketplace,
                userSettings,
                requestFacade,
                new SlotScreen(componentManager),
                bonusService, 
                goldenRoomManager,
                socialService)
        {
            // Starts the factory in the lobby layout; OnRun narrows it for the slot only while the
            // slot initializes.
            SetLobbyCoordinateSystem();

            // Wraps OnNavigateBack, so the same back rule applies whether a slot or a bonus game
            // is showing.
            _finishStageBack = new BackSupportAction(OnNavigateBack);
            _slotListenerProvider = new SlotListenerProvider();

            // Slot and bonus games created later by the factory use the common content manager and
            // the plugin request facade given here.
            slotGameFactory.CommonContentManager = commonContentManager;
            slotGameFactory.RequestFacade = _pluginRequestFacade;

            this._mgap = mgap;
            this._socialService = socialService;
        }

        protected override void OnLoad()
        {
            // The stage subscribes here and removes all but the contest handlers in OnUnload;
            // those go when the contest controller is disposed there.
            _navigationStackService.RegisterView(_screen);
            _topPanelController = StageFactory.SlotTopPanelController(this);
            // Both request-facade failures end the stage through FinishStage.
            _pluginRequestFacade.ApiException += OnApiException;
            _pluginRequestFacade.RetryingCanceled += OnRetryingCanceled;
            _socialSharingService.ShareSucceeded += SocialSharingServiceOnShareSucceeded;

            // The contest controller is created for this game and screen; its events can move the
            // user to the lobby, share, log in or switch games.
            _contestController = StageFactory.PluginContestController(Parameters.GameInfo, _screen);
            _contestController.PlayNewContest += ContestControllerOnPlayNewContest;
            _contestController.ShareWin += ContestControllerOnShareWin;
            _contestController.Login += ContestControllerOnLogin;
            _contestController.PlayGame += ContestControllerOnPlayGame;

            // From here the stage gets the aggregator messages it implements IListener for.
            _eventAggregator.AddListener(this);
        }

        /// <summary>
        /// async void: every failure is caught below, since no caller can observe the task.
        /// </summary>
        protected override async void OnRun()
        {
            // A locked game sends the user back to the lobby before anything is built.
            if (_pluginsManager.IsLocked(Parameters.GameInfo.gameSubTypeId))
            {
                CompleteStage(new BackToLobbyPluginStageResult());
                return;
            }

            _eventAggregator.SendMessage<InboxRefreshEvent>();

            // Back navigation during loading cancels this token instead of finishing the stage,
            // which stops InitializeAsync; the finally block swaps the action back to
            // _finishStageBack.
            var cts = new CancellationTokenSource();
            var finishAction = new BackSupportAction(cts.Cancel);
            try
            {
                // A failed cast or factory error falls into the general catch, where the stage
                // finishes and the failure is logged.
                _currentSlot = (GraphicsSlotGame<BaseReelsGame>)SlotGameFactory.CreateSlotGame(Parameters.GameInfo);

                // Each flag mirrors one feature switch read from the features checker at load
                // time; later toggles do not reach the slot.
                var features = new PluginFeatures
                               {
                                   IsAutoSpinEnabled = _featuresChecker.IsEnabled(FeatureType.AutoSpin),
                                   IsFiveOfKindEnabled = _featuresChecker.IsEnabled(FeatureType.FiveOfKind),
                                   IsMegaWinEnabled = _featuresChecker.IsEnabled(FeatureType.MegaWin),
                                   IsBigWinEnabled = _featuresChecker.IsEnabled(FeatureType.BigWin),
                                   IsPayToReplayBonusEnabled = _featuresChecker.IsEnabled(FeatureType.PayToReplayBonusGame),
                                   IsNewRateUsTriggersEnabled = _featuresChecker.IsEnabled(FeatureType.NewRateUsTriggers)
                               };
                _currentSlot.SetParametrs(features);

                // Needs _currentSlot, so it must follow creation; it hooks the slot's events
                // before any popup or initialization work starts.
                Subscribe();
                // Cancellation of the stage token is swallowed inside, so loading continues to the
                // explicit token check below.
                await CreateAminPopups();
                // The top panel stays hidden until the slot and contest panel are on screen.
                _topPanelController.IsPanelVisible = false;
                _componentManager.Add(_screen.SceneObject);
                SetLobbyCoordinateSystem();

                // From here IsLoadingInProgress is true, so MGAP collect events are ignored until
                // the preloader is removed.
                _preloader = _currentSlot.GetPreloader();
                _screen.SceneObject.AddChild(_preloader);

                // Gives the slot the lobby area minus the contest panel strip on the left: with a
                // lobby rectangle of right 1024 and a panel width of 200, the slot gets
                // Rectangle(200, 0, 824, bottom).
                SetSlotCoordinateSystem(_contestController.ContestPanelSceneObject.Model.Size.Width);
                SlotScreen.RegisterNavigationBack(finishAction);
                // The slot calls back into AddListeners; the builder there reads _currentSlot, so
                // it has to be assigned first.
                _currentSlot.RegisterListeners = AddListeners;
                SlotScreen.SceneObjectLocker = new SceneObjectLocker(_currentSlot);

                // Initialization runs on a worker thread with the back-cancellable token; a back
                // press surfaces here as OperationCanceledException.
                await Task.Run(() => _currentSlot.InitializeAsync(cts.Token));

                // Puts the factory back into the lobby layout once the slot is built.
                SetLobbyCoordinateSystem();
                // The preloader is kept inactive instead of disposed; clearing the field ends the
                // loading state.
                _screen.SceneObject.RemoveChild(_preloader, ComponentRemoveMode.LeaveWithInactiveStatus);
                _preloader = null;

                // Stops here if the stage itself was cancelled during initialization, before the
                // slot is shown.
                CancellationToken.ThrowIfCancellationRequested();

                _screen.SceneObject.AddChild(_currentSlot);
                // On iPad the contest panel is drawn at order 3 and the free-spin indicator stays
                // put; elsewhere it is drawn at order 1 and the indicator shifts right by half the
                // panel width, e.g. 200 wide gives an offset of (100, 0).
                var freeSpinsIndicatorOffset = Vector2D.Zero;
                if (Static.DeviceScreen.IsIPad)
                {
                    _contestController.ContestPanelSceneObject.DrawOrder = 3;
                }
                else
                {
                    _contestController.ContestPanelSceneObject.DrawOrder = 1;
                    freeSpinsIndicatorOffset =
                        new Vector2D(_contestController.ContestPanelSceneObject.Model.Size.Width * 0.5f, 0);
                }
                _currentSlot.AddChild(_contestController.ContestPanelSceneObject);
                _currentSlot.ContestPanelWidth = _contestController.ContestPanelSceneObject.Model.Size.Width;
                // The contest panel takes part in back navigation alongside the stage's own back
                // action.
                SlotScreen.RegisterNavigationBack(_contestController.ContestPanel);
                _currentSlot.FixFreeSpinIndicatorPosition(freeSpinsIndicatorOffset);
                _contestController.Run();

                // Post-load work: queued sharings, social-network rewards with a popup, the
                // screen-shown analytics event, then the top panel is shown again.
                _socialSharingService.SendSharings(Screen);
                _socialNetworkRewardController.CollectRewardsWithPopup(GameSession.UserBonusInfo, Screen, CancellationToken);
                Analytics.Instance.ScreenShown(_pluginsFactory.GetSlotName(CurrentGame.gameSubTypeId));
                _topPanelController.IsPanelVisible = true;

                await CheckForRunMysteryGift();
                // UserBonusInfo was passed to reward collection above; it is cleared only after
                // the mystery gift check.
                GameSession.UserBonusInfo = null;
                ClearResources();

                // The MGAP bonus is collected here once, after loading; later arrivals go through
                // Handle(CollectMGAPEvent).
                var isBonusAvailable = await _mgap.IsBonusAvailable;
                if (isBonusAvailable)
                {
                    await _mgap.TryCollect<StageResultWithException>(this);
                }
            }
            catch (OperationCanceledException e)
            {
                // The slot is deinitialized if it was created; a failure there is only logged so
                // the stage can still leave.
                try
                {
                    if (_currentSlot != null)
                        _currentSlot.Deinitialize();
                }
                catch (Exception exception)
                {
                    Log.ErrorException("Something went wrong during plugin destroy", exception);
                }

                // A ReconnectInAppException restarts the flow at the pre-lobby in
                // application-start mode aiming for the lobby; any other cancellation returns to
                // the lobby.
                if (e is ReconnectInAppException)
                {
                    _stageManager.PreLobby(new PreLobbyStageParams(PreLobbyStageParams.OpenMode.ApplicationStart)
                                               {
                                                   Target = new LobbyStageTargetPath(),
                                                   Preloader = _stageManager.Factory.LobbyPreloader()
                                               });
                }
                else
                {
                    FinishStage();
                }
            }
            catch (Exception e)
            {
                // Any other load failure is logged, the slot is deinitialized, the stage finishes
                // and a slot-loading failure is reported to analytics.
                Log.ErrorException("Something went wrong during plugin load", e);
                try
                {
                    _currentSlot.Deinitialize();
                }
                catch (Exception exception)
                {
                    Log.ErrorException("Something went wrong during plugin destroy", exception);
                }

                FinishStage();
                Analytics.Instance.SlotLoadingFailed();
            }
            finally
            {
                // Runs on every outcome: back navigation stops cancelling the load and from now on
                // goes through OnNavigateBack.
                SlotScreen.UnRegisterNavigationBack(finishAction);
                SlotScreen.RegisterNavigationBack(_finishStageBack);
            }
        }

        protected override void OnUnload()
        {
            // Bonus game and visible objects are shut down immediately; the scene removal itself
            // is deferred to the game thread below.
            base.OnUnload();
            DestroyBonus();
            if (_currentSlot != null)
            {
                _currentSlot.Active = false;
            }

            if (_preloader != null)
            {
                _preloader.Active = false;
            }

            // Undoes the back actions, view registration and event hooks made in OnLoad, OnRun and
            // Subscribe.
            SlotScreen.UnRegisterNavigationBack(_finishStageBack);
            SlotScreen.UnRegisterNavigationBack(_contestController.ContestPanel);
            _navigationStackService.UnregisterView(_screen);
            _pluginRequestFacade.ApiException -= OnApiException;
            _pluginRequestFacade.RetryingCanceled -= OnRetryingCanceled;
            _socialSharingService.ShareSucceeded -= SocialSharingServiceOnShareSucceeded;

            UnSubscribe();
            _eventAggregator.RemoveListener(this);

            // The callback reads _preloader and _currentSlot when it runs on the game thread, not
            // when it is queued, and nulls them at its end.
            ContextMarshaller.Marshal(
                (Game)Static.Game,
                () =>
                    {
                        // Listeners are told first, while the slot is still attached, and only
                        // then is _listeners cleared.
                        foreach (var listener in _listeners)
                        {
                            listener.SlotWillBeUnload();
                        }
                        // Full collection, wait for finalizers, then collect again so objects
                        // released by finalizers are also reclaimed.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                        _listeners.Clear();
                        // The preloader and slot are detached but left in memory; everything else
                        // still under the screen is then removed as inactive.
                        _screen.SceneObject.RemoveChild(_preloader, ComponentRemoveMode.LeaveInMemory);
                        _screen.SceneObject.RemoveChild(_currentSlot, ComponentRemoveMode.LeaveInMemory);
                        _topPanelController.IsPanelVisible = false;
                        _topPanelController.Unload();
                        _contestController.Dispose();
                        if (_screen != null)
                        {
                            _screen.SceneObject.RemoveAllChildren(ComponentRemoveMode.LeaveWithInactiveStatus);
                            _componentManager.Remove(
                                _screen.SceneObject, ComponentRemoveMode.LeaveWithInactiveStatus);
                            SlotScreen.SceneObjectLocker = null;
                        }
                        SlotScreen.SceneObjectLocker = null;
                        _preloader = null;
                        _currentSlot = null;
                    });
        }

        private void AddListeners()
        {
            // The builder gets everything a listener needs, including the slot, game id and slot
            // name, plus a callback that raises the top panel scene object above the rest.
            var builder = _slotListenerProvider.GetBuilder(
                _applicationEventsAggregator,
                _topPanelController,
                _screenFactory as ScreenFactory,
                CancellationToken,
                Screen,
                _componentManager,
                _currentSlot,
                CurrentGame.gameSubTypeId,
                SlotGameFactory.GetSlotName(CurrentGame.gameSubTypeId),
                () => _componentManager.RaiseToTop(TopPanelControllerInstance.TopPanelSceneObject));

            _slotListenerProvider.Construct(builder);

            // Appends to _listeners, so each call adds another set; all of them are registered on
            // the slot aggregator.
            _listeners.AddRange(builder.GetListeners());

            foreach (AbstractSlotListener item in _listeners)
            {
                SlotEventModel.Aggregator.AddListener(item);
            }
        }

        private void Subscribe()
        {
            // Registers the stage for slot-aggregator messages such as OnBonus, InternalAnimation
            // and CollectMGAPEvent.
            SlotEventModel.Aggregator.AddListener(this);

            _currentSlot.ExtraWinGained += OnExtraWinGained;

            _currentSlot.Spin += OnSpinPressed;

            _currentSlot.PointsChanged += OnPointsChanged;

            _currentSlot.LevelChanged += OnLevelChanged;

            _currentSlot.FreeXpBigWinReceived += OnFreeXpBigWinReceived;
        }

        private void UnSubscribe()
        {
            // Listeners and the stage leave the aggregator even when the slot was never created;
            // the slot's own events are unhooked only if it exists.
            foreach (AbstractSlotListener item in _listeners)
            {
                SlotEventModel.Aggregator.RemoveListener(item);
            }

            SlotEventModel.Aggregator.RemoveListener(this);

            if (_currentSlot != null)
            {
                _currentSlot.ExtraWinGained -= OnExtraWinGained;

                _currentSlot.Spin -= OnSpinPressed;

                _currentSlot.PointsChanged -= OnPointsChanged;

                _currentSlot.LevelChanged -= OnLevelChanged;

                _currentSlot.FreeXpBigWinReceived -= OnFreeXpBigWinReceived;
            }
        }

        /// <summary>
        /// Ignored while the preloader is up; OnRun makes its own MGAP check once loading ends.
        /// </summary>
        public async void Handle(CollectMGAPEvent message)
        {
            if (IsLoadingInProgress)
            {
                return;
            }

            var isBonusAvailable = await _mgap.IsBonusAvailable;
            if (isBonusAvailable)
            {
                await CollectMGAP();
            }
        }
        
        /// <summary>
        /// If a bonus game is open it is told to go back and the slot is restored on screen as
        /// BonusCloseRequest does; after collection the slot is asked to restore the bonus game,
        /// and if it returns start parameters the bonus runs again with a fresh awaiter.
        /// </summary>
        private async Task CollectMGAP()
        {
            var isBonusGame = false;
            if (IsBonusGame)
            {
                isBonusGame = true;
                _bonusGame.OnNavigateBack();

                _currentSlot.InitializeResourceComponents();
                _screen.SceneObject.AddChild(_currentSlot);
                SlotScreen.SceneObjectLocker = new SceneObjectLocker(_currentSlot);
            }

            await _mgap.TryCollect<StageResultWithException>(this).ConfigureAwait(true);

            if (isBonusGame)
            {
                var startParams = await _currentSlot.TryRestoreBonusGame();
                if (startParams != null)
                {
                    await ProcessBonusGame(startParams, new Awaiter<bool>());
                }
            }
        }

        /// <summary>
        /// Loading and startup run on a worker thread; only adding the scene is sent synchronously
        /// to the game thread, skipped if cancelled by then.
        /// </summary>
        private async Task LaunchBonus([NotNull] Awaiter awaiter, [NotNull] IPlugin minigame)
        {
            var ct = CancellationToken;
            await Task.Run(
                () =>
                    {
                        ct.ThrowIfCancellationRequested();
                        minigame.Load(ct);

                        ClearResources();

                        ct.ThrowIfCancellationRequested();
                        Static.Game.Platform.GameThreadEnvironment.SynchronizationContext.Send(
                            (s) =>
                                {
                                    if (!ct.IsCancellationRequested)
                                        _screen.SceneObject.AddChild(minigame.Scene);
                                }, _currentSlot);

                        _topPanelController.IsPanelVisible = true;
                        // From here input locking targets the mini-game scene rather than the
                        // slot.
                        SlotScreen.SceneObjectLocker = new SceneObjectLocker(minigame.Scene);

                        minigame.Start();
                    }).ConfigureAwait(true);

            // The awaiter passed in is released when the mini-game asks to close, which lets the
            // slot side waiting on it resume.
            EventHandler<CloseRequestEventArgs> closeRequestHandler = (sender, args) =>
                {
                    awaiter.Release();
                };
            minigame.CloseRequest += closeRequestHandler;
            // Setting _bonusGame marks the bonus as showing for IsBonusGame and OnNavigateBack.
            _bonusGame = minigame as IBonusGamePlugin;
            _bonusGame.CloseRequest += BonusCloseRequest;
            _bonusGame.ShareBonusGame += OnShareBonusGame;
        }

        /// <summary>
        /// Takes the bonus game off the screen and lets it go; the slot is put back by the caller.
        /// </summary>
        private void DestroyBonus()
        {
            // Nothing to do when no bonus game is open, so repeated calls are harmless.
            if (_bonusGame == null)
            {
                return;
            }

            // Handlers are removed before WillBeDestroyed so the game cannot call back into the
            // stage during teardown; Destroy comes after its scene leaves the screen.
            _bonusGame.CloseRequest -= BonusCloseRequest;
            _bonusGame.ShareBonusGame -= OnShareBonusGame;
            _bonusGame.WillBeDestroyed();
            _screen.SceneObject.RemoveChild(_bonusGame.Scene);
            _bonusGame.Destroy();
            _bonusGame = null;
        }

        private async void OnShareBonusGame(object sender, BonusGameShareEventArgs e)
        {
            // Unhooks itself first, so a bonus game shares at most once.
            _bonusGame.ShareBonusGame -= OnShareBonusGame;
            await TryShare(new BonusGameSharing(_pluginsFactory.GetSlotName(e.GameId), e.WinAmount, e.GameId));
        }

        private void BonusCloseRequest(object sender, CloseRequestEventArgs e)
        {
            // After the bonus game is gone, the slot's resources released in ProcessBonusGame are
            // reloaded and the slot is put back on screen with input locking aimed at it.
            _bonusGame.CloseRequest -= BonusCloseRequest;
            DestroyBonus();
            _currentSlot.InitializeResourceComponents();
            _screen.SceneObject.AddChild(_currentSlot);
            SlotScreen.SceneObjectLocker = new SceneObjectLocker(_currentSlot);
        }

        /// <summary>
        /// Shows the bonus recovery popup with the slot's content; the action runs from the Close
        /// handler only when the outcome is true, and the method returns the ShowNormal result.
        /// </summary>
        private async Task<bool> ShowBonusPopup([NotNull] System.Action action)
        {
            bool result;
            System.Action<bool> resultHandler = null;
            BonusRecoveryPopup popup = null;
            try
            {
                popup = await _screenFactory.BonusRecoveryPopup(_currentSlot.SlotContentManager);
                resultHandler = delegate(bool outcome)
                                        {
                                            if (outcome)
                                                action();
                                        };
                popup.Close += resultHandler;
                result = await Screen.ShowNormal(popup, CancellationToken, 0.35f).ConfigureAwait(true);
            }
            finally
            {
                // The popup is disposed on every path, including cancellation of the show.
                if (popup != null)
                {
                    popup.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the bonus game, clears the slot from the screen and launches the mini-game.
        /// </summary>
        private async Task ProcessBonusGame([NotNull] StartParams startParams, [NotNull] Awaiter<bool> awaiter)
        {
            IPlugin miniGame = null;

            // Marshalled to the game thread: create the bonus game, pass the social service, close
            // mystery-box notification, show the loading screen, then clear the screen; the token
            // is checked between steps.
            System.Action runBonus = () =>
                {
                    ContextMarshaller.Marshal(
                        (Game)Static.Game,
                        () =>
                            {
                                CancellationToken ct = CancellationToken;
                                
                                miniGame = SlotGameFactory.CreateBonusGame(Parameters.GameInfo, startParams);
                                miniGame.SocialService = _socialService;
                                ct.ThrowIfCancellationRequested();

                                MysteryBoxNotificationOnClose(false);
                                miniGame.CreateLoadingScreen((SlotsGame)Static.Game, _commonContentManager);
                                ct.ThrowIfCancellationRequested();
                                ClearScreen();
                            });
                };

            // A restored bonus game needs the user's consent in the recovery popup; the answer is
            // stored in awaiter.Result, and a refusal returns with the slot left as it is.
            if (startParams.IsRestored)
            {
                awaiter.Result = await ShowBonusPopup(runBonus).ConfigureAwait(true);

                if (!awaiter.Result)
                {
                    return;
                }
            }
            else
            {
                // A fresh bonus game starts without asking.
                await Task.Run(runBonus);
            }

            // The slot's resources are released before the mini-game loads; BonusCloseRequest and
            // CollectMGAP reload them.
            _currentSlot.DeinitializeResourceComponents();
            await LaunchBonus(awaiter, miniGame).ConfigureAwait(true);
        }

        /// <summary>
        /// AddRef here is matched by the Release in finally; LaunchBonus adds a further Release
        /// when the mini-game requests close.
        /// </summary>
        public async void Handle(OnBonus message)
        {
            IPlugin miniGame = null;
            Awaiter<bool> awaiter = null;
            StartParams startParams = null;
            try
            {
                awaiter = message.Awaiter;
                startParams = message.StartParams;
                awaiter.AddRef();

                await ProcessBonusGame(startParams, awaiter);
            }
            catch (OperationCanceledException exp)
            {
                try
                {
                    if (miniGame != null)
                    {
                        miniGame.Destroy();
                    }
                }
                catch (Exception inner)
                {
                    Log.ErrorException("Something went wrong during minigame destroy", inner);
                }

                // Same cancel rule as OnRun: reconnect goes to the pre-lobby, any other
                // cancellation returns to the lobby.
                if (exp is ReconnectInAppException)
                {
                    _stageManager.PreLobby(new PreLobbyStageParams(PreLobbyStageParams.OpenMode.ApplicationStart)
                                               {
                                                   Target = new LobbyStageTargetPath(),
                                                   Preloader = _stageManager.Factory.LobbyPreloader()
                                               });
                }
                else
                {
                    FinishStage();

                }
            }
            finally
            {
                awaiter.Release();
            }
        }

        /// <summary>
        /// Removes every child of the screen with Dispose mode and hides the top panel, leaving
        /// room for the bonus loading screen.
        /// </summary>
        private void ClearScreen()
        {
            _topPanelController.IsPanelVisible = false;
            _screen.SceneObject.RemoveAllChildren(ComponentRemoveMode.Dispose);
        }

        private void SetLobbyCoordinateSystem()
        {
            SlotGameFactory.SetCoordinateSystem(
                Static.Game.DeviceScreen.LobbyCoordinateSystem,
                Static.Game.DeviceScreen.IsIPad,
                Static.Game.DeviceScreen.NeedFixPosition);
        }

        /// <summary>
        /// Shifts the origin right by the contest width and shrinks the width by the same amount;
        /// height stays the lobby bottom.
        /// </summary>
        private void SetSlotCoordinateSystem(int contestwidth)
        {
            Rectangle coordSystemRect = Static.Game.DeviceScreen.LobbyCoordinateSystem;
            SlotGameFactory.SetCoordinateSystem(
                new Rectangle(contestwidth, 0, coordSystemRect.Right - contestwidth, coordSystemRect.Bottom),
                Static.Game.DeviceScreen.IsIPad,
                Static.Game.DeviceScreen.NeedFixPosition);
        }

        /// <summary>
        /// Full collection, finalizers, then a second collection to reclaim what finalizers
        /// released; called before and during bonus loading.
        /// </summary>
        public static void ClearResources()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// The three popups are requested in order and their results discarded; stage cancellation
        /// is swallowed so OnRun goes on to its own token check.
        /// </summary>
        private async Task CreateAminPopups()
        {
            try
            {
                await TaskHelpers.WithCancellation(_screenFactory.FiveOfKindePopup(), CancellationToken);
                await TaskHelpers.WithCancellation(_screenFactory.MegaWinPopup(), CancellationToken);
                await TaskHelpers.WithCancellation(_screenFactory.BigWinPopup(), CancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        public void Handle(InternalAnimation message)
        {
            // Slot events stay blocked for as long as the message reports an animation running.
            _currentSlot.BlockEvents = message.Started;
        }

        /// <summary>
        /// The message's scene is wrapped in a new scene object; closing it cancels the message's
        /// task and finishes the stage, and the wrapper is disposed on the game thread on every
        /// path.
        /// </summary>
        public async void Handle(ShowNormalEvent message)
        {
            var showElement = new Evtero.Scene.SceneObject(message.Scene.Game, message.Scene.ContentManager);
            try
            {
                showElement.AddChild(message.Scene);
                var holder = new SceneObjectHolder(showElement);
                holder.OnClose += () =>
                    {
                        message.TaskCompletionSource.SetCanceled();
                        FinishStage();
                    };
                await
                    Screen.ShowNormal(
                        holder,
                        message.TaskCompletionSource.Task,
                        null,
                        message.Fade).ConfigureAwait(true);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                ContextMarshaller.Marshal((Game)Static.Game, showElement.Dispose);
            }
        }

        private async void OnFreeXpBigWinReceived([NotNull] Awaiter awaiter)
        {
            // A double-XP period still running (end time in the future) means nothing is offered.
            var timeLeft = GameSession.DoubleXpEndTime - DateTime.Now;

            if (timeLeft.Ticks > 0)
            {
                return;
            }

            // User info is fetched with retries until it succeeds or the stage token cancels; the
            // XPMultiplier feature must be present and Enabled to continue.
            GetUserInfoResponse getUserInfoResponse =
                    await _pluginRequestFacade.CallAndRepeatWhileFails(() => _lobbyService.GetUserInfoAsync(), CancellationToken);
            XPMultiplier doubleXpStatus = getUserInfoResponse.userInfo.GetFeature<XPMultiplier>();

            if (doubleXpStatus == null || doubleXpStatus.Status != Slots.Common.Lobby.Model.UserInfo.FeatureStatus.Enabled)
            {
                return;
            }

            // Set before the popup so the free double XP counts even if showing the popup is
            // cancelled.
            GameSession.DoubleXpFree = true;

            try
            {
                try
                {
                    Analytics.Instance.FreeDoubleXpReceived(GameSession.CurrentLevel);
                    var popup = await _screenFactory.FreeDoubleXpPopup();
                    // The total reward status is passed only when that feature is on, otherwise
                    // null.
                    TotalRewardStatusType? totalRewardStatus = null;
                    if (_totalRewardController.IsFeatureEnabled)
                    {
                        totalRewardStatus = _totalRewardController.CurrentStatus;
                    }
                    // Minutes are rounded up: 90,500 ms is about 1.51 minutes, shown as 2. The
                    // popup also gets the XP still needed (next level experience minus current)
                    // and the next level number.
                    var timeToEnd = TimeSpan.FromMilliseconds(doubleXpStatus.timeToEnd);
                    popup.Initialize((int)Math.Ceiling(timeToEnd.TotalMinutes), GameSession.UserLevel.nextLevelExperience - GameSession.CurrentExperience, GameSession.CurrentLevel + 1, totalRewardStatus);
                    await Screen.ShowModal(popup, CancellationToken).ConfigureAwait(true);
                }
                catch (OperationCanceledException)
                {
                }
            }
            finally
            {
                awaiter.Release();
            }
        }

        /// <summary>
        /// AddRef and the Release in finally hold the slot's awaiter for the whole popup sequence.
        /// </summary>
        private async void OnExtraWinGained(Awaiter awaiter, ExtraWinType winType, LevelChangedEventArgs e)
        {
            try
            {
                awaiter.AddRef();
                AnimPopup popup = null;
                // Only MegaWin and BigWin have popups; any other type returns at once, still
                // releasing the awaiter.
                switch (winType)
                {
                    case ExtraWinType.MegaWin:
                        popup = await TaskHelpers.WithCancellation(_screenFactory.MegaWinPopup(), CancellationToken);
                        break;
                    case ExtraWinType.BigWin:
                    	popup = await TaskHelpers.WithCancellation(_screenFactory.BigWinPopup(), CancellationToken);
                    	break;
                }

                if (popup == null)
                {
                    return;
                }

                popup.Init();
                // Shown with no cancellation token and no fade.
                await Screen.ShowModal(popup, default(CancellationToken), 0f);
                // Rate-us follows a special win only when the new triggers feature is on; marking
                // the args Handled stops a second rate-us for the same event.
                if (_featuresChecker.IsEnabled(FeatureType.NewRateUsTriggers)
                    && e.RateStatus == RateStatus.SpecialWinRateUs
                    && !e.Handled)
                {
                    e.Handled = true;
                    await ShowRateUs();
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                awaiter.Release();
            }
        }

        private void SocialSharingServiceOnShareSucceeded(SharingBase sharingBase) 
        {
            // Uses the sharing's title for the toast text.
            _topPanelController.ShowToast(sharingBase.Title, "shared successfully");
        }

        #region Contests

        /// <summary>
        /// Returns to the lobby scrolled to the contests section.
        /// </summary>
        private void ContestControllerOnPlayNewContest()
        {
            CompleteStage(
                new BackToLobbyPluginStageResult
                    {
                        Scroll = LobbyScrollLocation.Contests
                    });
            
        }

        private async void ContestControllerOnShareWin(int gameSubTypeId)
        {
            string slotGameSubType = _pluginsFactory.GetSlotName(gameSubTypeId);
            await TryShare(new ContestWinSharing(slotGameSubType, gameSubTypeId));
        }

        private async void ContestControllerOnLogin()
        {
            await ReloginInSocialNetworkMode();
        }

        /// <summary>
        /// Selecting the game already running does nothing; a cancelled switch is ignored.
        /// </summary>
        private async void ContestControllerOnPlayGame(int gameSubTypeId)
        {
            if (Parameters.GameInfo.gameSubTypeId != gameSubTypeId)
            {
                try
                {
                    GameSubType gameInfo = _pluginsManager.GetGameInfo(gameSubTypeId);
                    await RunGameAsync(gameInfo);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// The flag is true for zero or positive values: a win of 0 gives true, -1 gives false.
        /// </summary>
        private void OnPointsChanged(long win)
        {
            _contestController.ForceUpdateContest(win >= 0);
        }

        #endregion

        /// <inheritdoc />
        public override void Update(Evtero.GameTime time)
        {
            // Contest and top panel controllers are driven only through this per-frame call.
            base.Update(time);
            _contestController.Update(time);
            _topPanelController.Update(time);
        }

        public override void Resume()
        {
            base.Resume();
            // Refreshes contest data when the stage comes back to the foreground.
            _contestController.ForceUpdate();
        }

        private void FinishStage()
        {
            // The lobby result records whether the game came from a Golden room; a null game
            // counts as not golden.
            bool goldenRoom = CurrentGame != null && CurrentGame.roomType == RoomType.Golden;
            CompleteStage(new BackToLobbyPluginStageResult {GoldenRoom = goldenRoom});
        }

        /// <summary>
        /// Back goes to the open bonus game first; only without one does the stage finish.
        /// </summary>
        protected void OnNavigateBack()
        {
            if (_bonusGame != null)
            {
                _bonusGame.OnNavigateBack();
            }
            else
            {
                FinishStage();
            }
        }

        /// <summary>
        /// Either request-facade failure leaves the stage for the lobby.
        /// </summary>
        private void OnApiException()
        {
            FinishStage();
        }

        private void OnRetryingCanceled()
        {
            FinishStage();
        }

        public async void Handle(SocialSharingMessage message)
        {
            await TryShare(message.Sharing);
        }

        /// <summary>
        /// The message's awaiter is held while rate-us is shown, then released.
        /// </summary>
        public async void Handle(RateUs message)
        {
            ((BaseExtraWin)message).Awaiter.AddRef();
            await ShowRateUs();
            ((BaseExtraWin)message).Awaiter.Release();
        }

        public void Handle(LevelReward message)
        {
            // Converts the reward message into the args OnLevelChanged takes, so it follows the
            // same path as the slot's LevelChanged event.
            OnLevelChanged(message.Awaiter, new LevelChangedEventArgs(message.Rewards, message.RateStatus));
        }

        public void Handle(FreeDoubleXP message)
        {
            // Takes the same path as the slot's FreeXpBigWinReceived event.
            OnFreeXpBigWinReceived(message.Awaiter);
        }

        /// <summary>
        /// Top panel controller for the slot screen; back click, relogin and Stage use _slotStage,
        /// which only Attach sets.
        /// </summary>
        public class TopPanelController : TopPanelControllerBase
        {
            /// <summary>
            /// Starts with an empty handler so raising it needs no null check; raised on each coins
            /// click.
            /// </summary>
            public event System.Action OnCheat = () => { };

            protected SlotStage _slotStage;

            /// <summary>
            /// Scene object behind the panel's screen; AddListeners gives listeners a callback that
            /// raises it to the top.
            /// </summary>
            public Evtero.Scene.SceneObject TopPanelSceneObject
            {
                get { return ((ISceneObjectHolder)_topPanel.Screen).SceneObject; }
            }

            public TopPanelController(
                [NotNull] TotalRewardController totalRewardController,
                [NotNull] FeaturesChecker.FeaturesChecker featuresChecker,
                [NotNull] ITopPanel topPanel,
                [NotNull] GameSession gameSession,
                [NotNull] UserSettings userSettings,
                [NotNull] ScreenFactory screenFactory,
                [NotNull] IDeviceInfo deviceInfo,
                [NotNull] IApplicationMarketplace applicationMarketplace,
                [NotNull] IComponentManager componentManager,
                [NotNull] EventAggregator eventAggregator,
                [NotNull] LobbyService lobbyService,
                [NotNull] RequestFacade requestFacade,
                [NotNull] PaymentPagesManager paymentPagesManager,
                [NotNull] CoinsAnimator coinsAnimator,
                [NotNull] Managers.Tutorial.TutorialManager tutorialManager,
                [NotNull] ApplicationEventsAggregator applicationEventsAggregator, 
                [NotNull] PersonalOffersService personalOffersService, [NotNull] StageFactory stageFactory, [NotNull] CompatibilityManager compatibilityManager, [NotNull] PaymentService paymentService
                )
                : base(
                    totalRewardController,
                    featuresChecker,
                    topPanel,
                    gameSession,
                    userSettings,
                    screenFactory,
                    deviceInfo,
                    applicationMarketplace,
                    componentManager,
                    eventAggregator,
                    lobbyService,
                    requestFacade,
                    paymentPagesManager,
                    coinsAnimator,
                    tutorialManager,
                    applicationEventsAggregator, 
                    personalOffersService, 
                    stageFactory, 
                    compatibilityManager, 
                    paymentService)
            {
            }

            protected override void Init()
            {
                base.Init();
                // Shown in the Plugin state; the click handlers hooked here are removed in Unload
                // before the base unloads.
                IsPanelVisible = true;
                _topPanel.SwitchToState(TopPanel.State.Plugin);
                _topPanel.BackClick += OnBackClick;
                _topPanel.CoinsClick += TopPanelOnCoinsClick;
            }

            public override void Unload()
            {
                _topPanel.BackClick -= OnBackClick;
                _topPanel.CoinsClick -= TopPanelOnCoinsClick;
                base.Unload();
            }

            protected void OnBackClick()
            {
                // Deactivates the slot before finishing so it stops while the stage completes.
                _slotStage._currentSlot.Active = false;
                _slotStage.FinishStage();
            }

            private void TopPanelOnCoinsClick()
            {
                OnCheat();
            }

            protected override StageBase Stage
            {
                get { return _slotStage; }
            }

            public void Attach(SlotStage stage)
            {
                _slotStage = stage;
            }

            /// <summary>
            /// Only defers to the base purchase handling.
            /// </summary>
            protected override async Task BoughtCoins(long amount, bool goldenRoomRequested)
            {
                await base.BoughtCoins(amount, goldenRoomRequested);
            }

            protected override async void OnRelogin([NotNull] SettingsPopupResultType logout)
            {
                // Account restore relogs in standalone mode aimed at the lobby; logout asks for
                // confirmation first and relogs only on Logout, ignoring a cancelled popup; the
                // social-network choice relogs in social-network mode.
                switch (logout)
                {
                    case SettingsPopupResultType.AccountRestore:
                        await _slotStage.ReloginInStandaloneMode(ReloginTarget.Lobby);
                        break;
                    case SettingsPopupResultType.Logout:
                        try
                        {
                            var popup = await _screenFactory.LogoutPopup();
                            LogoutPopupResult result = await _slotStage.Screen.ShowModal(popup);
                            if (result == LogoutPopupResult.Logout)
                            {
                                await _slotStage.ReloginInStandaloneMode();
                            }
                        }
                        catch (OperationCanceledException)
                        {
                        }
                        break;
                    case SettingsPopupResultType.ConnectToFacebook:
                        await _slotStage.ReloginInSocialNetworkMode();
                        break;
                }
            }
        }

    }
}
