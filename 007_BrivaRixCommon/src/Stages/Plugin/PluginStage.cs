/*
 * Runs one game plugin inside a stage: it checks that the game is unlocked, shows the plugin's
 * loading scene, creates and loads the plugin, starts it, and then runs contest, sharing, reward,
 * gift and bonus collection steps. Bonus games nest on top of the slot. The running plugin is
 * stopped and pushed onto a stack, the bonus plugin runs, and a close request destroys it and
 * resumes whatever is on top of the stack. Plugin events are subscribed in RunPlugin and removed
 * in StopPlugin, and they feed coins and experience into the game session. Back presses, load
 * failures and an empty stack all end in FinishStage, which completes the stage with a
 * back-to-lobby result.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using BrivaRix.Common.Bonuses;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Plugin;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.Contests;
using BrivaRix.Common.Managers.Payments;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Managers.SocialSharing;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Managers.Tutorial;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.Lobby.Gift;
using BrivaRix.Common.Stages.Panels;
using BrivaRix.Common.Stages.PayToReplay;
using BrivaRix.Common.Stages.PreLobby;
using Evtero;
using Evtero.Content;
using ReelsEngine;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Helpers;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Machines;
using Slots.Common.Navigation;
using Slots.Common.Payments;
using Slots.Common.Plugin;
using Slots.Common.Plugin.Model;
using BrivaRix.Common.FeaturesChecker;
using Plugin;
using Plugin.Common;
using Plugin.Common.Minigame;
using Plugin.Common.Slot.Events;
using Plugin.Common.VideoSlot;
using Static = BrivaRix.Common.Static;
using Plugin.VideoSlot;
using Slots.Common.Plugin.Model.Round;

namespace BrivaRix.Common.Stages.Plugin
{
    /// <summary>
    /// Stage that owns the plugin lifetime, the plugin stack and the top panel. It receives
    /// CollectMGAPEvent through the event aggregator once OnLoad registers it as a listener.
    /// </summary>
    public class PluginStage : BasePluginStage<PluginStageParams>, IListener<CollectMGAPEvent>
    {
        /// <summary>
        /// Top panel variant for plugin play. It needs Attach to have been called before back,
        /// relogin or the Stage property are used, because all of them go through _pluginStage.
        /// </summary>
        public class TopPanelController : TopPanelControllerBase
        {
            //Fields
            private PluginStage _pluginStage;
            private readonly TutorialManager _tutorialManager;

            //Events
            public event Action OnCheat = () => {};

            /// <summary>
            /// The component manager passed to the base is taken from Static.Game rather than from
            /// a constructor argument.
            /// </summary>
            public TopPanelController(TotalRewardController totalRewardController,
                FeaturesChecker.FeaturesChecker featuresChecker, ITopPanel topPanel, GameSession gameSession, UserSettings userSettings,
                ScreenFactory screenFactory, IDeviceInfo deviceInfo, IApplicationMarketplace applicationMarketplace,
                EventAggregator eventAggregator, LobbyService lobbyService,
                RequestFacade requestFacade, PaymentPagesManager paymentPagesManager, TutorialManager tutorialManager,
                CoinsAnimator coinsAnimator, ApplicationEventsAggregator applicationEventsAggregator,
                PersonalOffersService personalOffersService, StageFactory stageFactory, 
                CompatibilityManager compatibilityManager, PaymentService paymentService)
                : base(totalRewardController, featuresChecker, topPanel, gameSession, userSettings, screenFactory, deviceInfo, applicationMarketplace, 
                       Static.Game.ComponentManager, eventAggregator, lobbyService, requestFacade, paymentPagesManager, coinsAnimator, tutorialManager, 
                       applicationEventsAggregator, personalOffersService, stageFactory, compatibilityManager, paymentService)
            {
                _tutorialManager = tutorialManager;
            }

            //Properties
            protected override StageBase Stage
            {
                get
                {
                    // Null until Attach supplies the stage.
                    return _pluginStage;
                }
            }

            /// <summary>
            /// Makes the panel visible and clickable, switches it to its plugin layout and hooks
            /// back and coins clicks. Unload removes the same two handlers, so each Init must be
            /// paired with one Unload to avoid double subscription.
            /// </summary>
            protected override void Init()
            {
                base.Init();

                _topPanel.Screen.SceneObject.Hidden = false;
                _topPanel.Screen.SceneObject.BlockEvents = false;
                _topPanel.SwitchToState(TopPanel.State.Plugin);
                _topPanel.BackClick += OnBackClick;
                _topPanel.CoinsClick += TopPanelOnCoinsClick;
            }

            public void Attach(PluginStage stage)
            {
                _pluginStage = stage;
            }

            protected override async Task BoughtCoins(long amount, bool goldenRoomRequested)
            {
                await base.BoughtCoins(amount, goldenRoomRequested);
            }

            /// <summary>
            /// In this panel a coins click raises OnCheat instead of opening a purchase.
            /// PluginStage forwards the event to the running plugin's ActivateCheat.
            /// </summary>
            private void TopPanelOnCoinsClick()
            {
                OnCheat();
            }

            public override void Unload()
            {
                // Handlers are removed before base.Unload, mirroring the order in Init.
                _topPanel.BackClick -= OnBackClick;
                _topPanel.CoinsClick -= TopPanelOnCoinsClick;
                base.Unload();
            }

            private void OnBackClick()
            {
                // Back from the panel leaves the plugin and returns to the lobby through the
                // stage's FinishStage.
                _pluginStage.FinishStage();
            }

            /// <summary>
            /// Maps the settings popup result to a relogin path. Account restore relogs in
            /// standalone mode targeting the lobby. Logout first asks for confirmation in a modal
            /// and relogs only when the user picks Logout. Connect relogs in social network mode.
            /// Any other value does nothing.
            /// </summary>
            protected override async void OnRelogin(SettingsPopupResultType logout)
            {
                switch (logout)
                {
                    case SettingsPopupResultType.AccountRestore:
                        await _pluginStage.ReloginInStandaloneMode(ReloginTarget.Lobby);
                        break;
                    case SettingsPopupResultType.Logout:
                        try
                        {
                            LogoutPopup popup = await _screenFactory.LogoutPopup();
                            LogoutPopupResult result = await _pluginStage.Screen.ShowModal(popup);
                            if (result == LogoutPopupResult.Logout)
                                await _pluginStage.ReloginInStandaloneMode();
                        }
                        catch (OperationCanceledException)
                        {

                        }
                        break;
                    case SettingsPopupResultType.ConnectToFacebook:
                        await _pluginStage.ReloginInSocialNetworkMode();
                        break;
                }
            }
        }

        /// <summary>
        /// The base receives a new PluginScreen built on the same component manager. It becomes
        /// _screen, and the pluginScreen property casts it back to that type.
        /// </summary>
        public PluginStage(TotalRewardController totalRewardController, GoldenRoomManager goldenRoomManager, SocialNetworkRewardController socialNetworkRewardController,
                           StageFactory stageFactory, IComponentManager componentManager, ScreenFactory screenFactory, PluginFactory pluginFactory,
                           IMachineManager machineManager, GameSession gameSession, LobbyService lobbyService,
                           NavigationStackService navigationStackService, IEventAggregator eventAggregator, PluginsManager pluginsManager,
                           SocialSharingService socialSharingService, IContentManager commonContentManager, AuthenticationFlowFacade authenticationFlowFacade, 
                           SendGiftController sendGiftController, RequestFacade requestFacade, IApplicationMarketplace applicationMarketplace, 
                           UserSettings userSettings, SoundManager soundManager, ApplicationEventsAggregator applicationEventsAggregator, IDeviceInfo deviceInfo,
                           StageManager stageManager, FeaturesChecker.FeaturesChecker featuresChecker, BonusService bonusService, MGAPBonus mgap, ISocialService socilaService)

            : base(totalRewardController, gameSession, componentManager, 
                   socialNetworkRewardController, eventAggregator, stageManager, commonContentManager, navigationStackService, lobbyService, featuresChecker, 
                   applicationEventsAggregator, stageFactory, screenFactory, authenticationFlowFacade, socialSharingService, pluginsManager, 
                   pluginFactory, machineManager, applicationMarketplace, userSettings, requestFacade, new PluginScreen(componentManager), 
                   bonusService, goldenRoomManager, socilaService)
        {
            _soundManager = soundManager;
            // An empty stack means no bonus game is running on top of the main slot.
            _plugins = new Stack<IPlugin>();
            _mgap = mgap;
            _socilaService = socilaService;
        }

        /// <summary>
        /// Preloaded in OnLoad and played by FinishStage whenever the stage leaves for the lobby.
        /// </summary>
        private const string BACK_TO_LOBBY = "BackToLobby.ogg";
        private readonly SoundManager _soundManager;
        /// <summary>
        /// The plugin currently running. It is set at the end of RunPlugin and by PopPlugin, and it
        /// is null before the first run and after OnUnload.
        /// </summary>
        private IPlugin _currentPlugin;
        /// <summary>
        /// Plugins suspended under a running bonus game, each already stopped by StopPlugin.
        /// PopPlugin resumes the top entry.
        /// </summary>
        private readonly Stack<IPlugin> _plugins;
        /// <summary>
        /// Non-null only between ShowLoadingScreen and HideLoadingScreen. IsLoadingInProgress reads
        /// it so that MGAP collection waits until the load has finished.
        /// </summary>
        private IPlugin _loadingPlugin;
        /// <summary>
        /// The latest points count seen while a bonus plugin is current. OnCloseRequest hands it to
        /// the resumed video slot and then resets it to zero.
        /// </summary>
        private double _bonusTotalWin;
        /// <summary>
        /// Read from the features checker on every StartPluginAsync. When true, rate-us is shown
        /// after extra-win popups; when false, it is shown after the free-spins popup closes.
        /// </summary>
        private bool _isNewRateUsTriggersEnabled;

        private BrivaRix.Common.Bonuses.MGAPBonus _mgap;

        /// <summary>
        /// Zero means no multiplier has been loaded yet. The first experience event then fills it
        /// from the game info list.
        /// </summary>
        private double _currentXpMultiplier;
        /// <summary>
        /// Base value from the most recent experience event, kept so a later multiplier change can
        /// credit the difference for that spin.
        /// </summary>
        private double _betFromPrevSpin;

        private ISocialService _socilaService;

        public GameSubType CurrentGame
        {
            get
            {
                return Parameters.GameInfo;
            }
        }

        /// <summary>
        /// Always a PluginScreen, because the constructor passes one to the base as the stage
        /// screen.
        /// </summary>
        private PluginScreen pluginScreen
        {
            get
            {
                return _screen as PluginScreen;
            }
        }

        private PluginFactory _pluginFactory
        {
            get
            {
                return _pluginsFactory as PluginFactory;
            }
        }

        public bool IsBonusGame
        {
            get
            {
                // False when no plugin is current, since a null reference never matches the type
                // test.
                return _currentPlugin is IBonusGamePlugin;
            }
        }

        private bool IsLoadingInProgress
        {
            get
            {
                return _loadingPlugin != null;
            }
        }

        public override ReloginTarget ReloginTarget
        {
            get
            {
                return ReloginTarget.Slot;
            }
        }

        private void SocialSharingServiceOnShareSucceeded(SharingBase sharingBase)
        {
            // Subscribed in OnLoad and removed in OnUnload, so the toast only appears while this
            // stage is loaded.
            _topPanelController.ShowToast(sharingBase.Title, "shared successfully", null);
        }

        private void OnRetryingCanceled()
        {
            // Raised by the plugin request facade when the user stops its retries, and it sends
            // the player back to the lobby.
            FinishStage();
        }

        private void OnApiException()
        {
            FinishStage();
        }

        /// <summary>
        /// Wires the stage before OnRun. Every handler added here to the top panel, the contest
        /// controller, the event aggregator and the sharing service is released by OnUnload or by
        /// the objects it unloads and disposes.
        /// </summary>
        protected override void OnLoad()
        {
            Log.Debug("Loading PluginStage...");

            // A static setting that applies to all video slot plugins. It is set here, before
            // OnRun creates the slot.
            VideoSlotPlugin.SetCoordinateSystem(Static.Game.DeviceScreen.SlotCoordinateSystem, Static.Game.DeviceScreen.IsIPad, Static.Game.DeviceScreen.NeedFixPosition);

            _componentManager.Add(_screen.SceneObject);
            _navigationStackService.RegisterView(_screen);

			_pluginRequestFacade.RetryingCanceled += OnRetryingCanceled;
			_pluginRequestFacade.ApiException += OnApiException;

            // The factory receives this stage. TopPanelControllerInstance casts the result back to
            // this nested type so OnCheat can be reached.
            _topPanelController = StageFactory.PluginTopPanelController(this);
            TopPanelControllerInstance.OnCheat += TopPanelControllerOnOnCheat;

            _soundManager.PreloadSound(BACK_TO_LOBBY);
            _soundManager.Load();

            // Built for this game and screen. Its scene object and panel are later handed to every
            // plugin in StartPluginAsync and RunPlugin, including bonus games.
            _contestController = StageFactory.PluginContestController(Parameters.GameInfo, _screen);
            _contestController.PlayNewContest += ContestControllerOnPlayNewContest;
            _contestController.ShareWin += ContestControllerOnShareWin;
            _contestController.Login += ContestControllerOnLogin;
			_contestController.PlayGame += ContestControllerOnPlayGame;
            // Registers the stage so Handle(CollectMGAPEvent) is called.
            _eventAggregator.AddListener(this);

            _socialSharingService.ShareSucceeded += SocialSharingServiceOnShareSucceeded;
        }

        private PluginStage.TopPanelController TopPanelControllerInstance
        {
            get
            {
                return _topPanelController as TopPanelController;
            }
        }

        /// <summary>
        /// A cheat request only reaches a running plugin and is dropped while none is current.
        /// </summary>
        private void TopPanelControllerOnOnCheat()
        {
            if (_currentPlugin != null)
            {
                _currentPlugin.ActivateCheat();
            }
        }

        /// <summary>
        /// Resolves the display name from the game id and shares a contest win. TryShare is awaited
        /// inside async void, so the contest controller does not wait for it.
        /// </summary>
        private async void ContestControllerOnShareWin(int gameSubTypeId)
        {   
            var name = _pluginsFactory.GetSlotName(gameSubTypeId);
            await TryShare(new ContestWinSharing(name, gameSubTypeId));
        }

        /// <summary>
        /// A request for the game that is already open is ignored. Otherwise the game info is
        /// looked up and RunGameAsync is used to switch games, and a cancellation during that
        /// switch is swallowed.
        /// </summary>
        private async void ContestControllerOnPlayGame(int gameSubTypeId)
        {
			if (Parameters.GameInfo.gameSubTypeId == gameSubTypeId)
			{
				return;
			}
			
			try
			{
                var gameInfo = _pluginsManager.GetGameInfo(gameSubTypeId);
                await RunGameAsync(gameInfo);
			}
			catch (OperationCanceledException)
			{
			}
        }

        private async void ContestControllerOnLogin()
        {
            await ReloginInSocialNetworkMode();
        }

        /// <summary>
        /// Leaves the plugin for the lobby with the lobby scrolled to the contests section.
        /// </summary>
        private void ContestControllerOnPlayNewContest()
        {
            CompleteStage(new BackToLobbyPluginStageResult
                {
                    Scroll = LobbyScrollLocation.Contests
                });
        }

        /// <summary>
        /// Main start-up path. It is async void, so both catch blocks must handle every failure
        /// here, because nothing above can observe an exception. On any failure the half-built
        /// plugin is destroyed and the stage leaves.
        /// </summary>
        protected override async void OnRun()
        {

            // A locked game never gets a plugin, and the stage returns straight to the lobby.
            if (_pluginsManager.IsLocked(Parameters.GameInfo))
            {
                CompleteStage(new BackToLobbyPluginStageResult());
                return;
            }

            _eventAggregator.SendMessage<InboxRefreshEvent>();

            // The slot is created from this stage's game info and gets the social service before
            // it is loaded.
            IPlugin plugin = _pluginFactory.CreateSlot(Parameters.GameInfo);
            plugin.SocialService = _socilaService;

            try
            {
                // The loading scene is shown before the win popups are prepared and the plugin is
                // created, so it covers the whole load.
                ShowLoadingScreen(plugin);
                // Popup creation swallows its own cancellation, so a stage cancelled at this point
                // is caught by the explicit check before RunPlugin.
                await CreateAminPopups();

                await StartPluginAsync(plugin);
                HideLoadingScreen();

                // If the stage was cancelled while loading, this throws into the
                // OperationCanceledException handler, which destroys the plugin instead of
                // starting it.
                CancellationToken.ThrowIfCancellationRequested();
                RunPlugin(plugin);

                _contestController.Run();
                _socialSharingService.SendSharings(Screen);
                // Rewards come from GameSession.UserBonusInfo, which is cleared below once the
                // mystery gift check has also run.
                _socialNetworkRewardController.CollectRewardsWithPopup(GameSession.UserBonusInfo, Screen, CancellationToken);

                await CheckForRunMysteryGift();
                GameSession.UserBonusInfo = null;

                Analytics.Instance.ScreenShown(_pluginsFactory.GetSlotName(CurrentGame.gameSubTypeId));

                // MGAP is collected once at the end of start-up if it is already available. Later
                // availability arrives through Handle(CollectMGAPEvent).
                if (await _mgap.IsBonusAvailable)
                {
                    await _mgap.TryCollect<StageResultWithException>(this);
                }
            }
            catch (OperationCanceledException ex)
            {
                try
                {
                    plugin.Destroy();
                }
                catch (Exception destroyEx)
                {
                    Log.ErrorException("Something went wrong during plugin destroy", destroyEx);
                }

                if (!(ex is ReconnectInAppException))
                {
                    FinishStage();
                }
                else
                {
                    this._stageManager.PreLobby(new PreLobbyStageParams(PreLobbyStageParams.OpenMode.ApplicationStart)
                    {
                        Target = new LobbyStageTargetPath(),
                        Preloader = _stageManager.Factory.LobbyPreloader()
                    });
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException("Something went wrong during plugin load", ex);

                try
                {
                    plugin.Destroy();
                }
                catch (Exception destroyEx)
                {
                    Log.ErrorException("Something went wrong during plugin destroy", destroyEx);
                }

                FinishStage();

                Analytics.Instance.SlotLoadingFailed();
            }
        }
    
        /// <summary>
        /// Awaits the five-of-a-kind, mega win and big win popup factories one after another, each
        /// bound to the stage token, and discards the results. A cancellation is swallowed here, so
        /// OnRun continues until its own cancellation check.
        /// </summary>
        private async Task CreateAminPopups()
        {
            try
            {               
                    var crit = Slots.Common.Helpers.TaskHelpers.WithCancellation(_screenFactory.FiveOfKindePopup(), CancellationToken);
                    await crit;

                    var mega = Slots.Common.Helpers.TaskHelpers.WithCancellation(_screenFactory.MegaWinPopup(), CancellationToken);
                    await mega;
                    var big = Slots.Common.Helpers.TaskHelpers.WithCancellation(_screenFactory.BigWinPopup(), CancellationToken);
                    await big;
            } 
            catch (OperationCanceledException)
            {

            }

            return;
        }

        /// <summary>
        /// Tears down in this order: the loading scene, the current plugin (stop, unsubscribe and
        /// destroy), the screen registration and listener, the stacked plugins, the top panel, the
        /// contest controller and the share handler. HideLoadingScreen does nothing when no load is
        /// pending, so it can run unconditionally.
        /// </summary>
        protected override void OnUnload()
        {
            Log.Debug("Unloading Plugin stage...");
            base.OnUnload();

            HideLoadingScreen();

            if (_currentPlugin != null)
            {
                DestroyPlugin(_currentPlugin);
                _currentPlugin = null;
            }

            _componentManager.Remove(_screen.SceneObject);
            _navigationStackService.UnregisterView(_screen);

            _eventAggregator.RemoveListener(this);

            // Stacked plugins were already stopped and unsubscribed before they were pushed, so
            // only Destroy is needed. Each destroy is isolated so one failure does not skip the
            // rest.
            foreach (var plugin in _plugins)
            {
                try
                {
                    plugin.Destroy();
                }
                catch (Exception ex)
                {
                    Log.ErrorException("Something went wrong during plugin destroy", ex);
                }
            }
            // Clearing keeps PopPlugin from resuming a destroyed plugin if it is reached after
            // unload.
            _plugins.Clear();
            _topPanelController.Unload();
            _contestController.Dispose();
            _eventAggregator.RemoveListener(this);

            _socialSharingService.ShareSucceeded -= SocialSharingServiceOnShareSucceeded;
            Log.Debug("Unloading Plugin stage... OK");
        }

        public override void Update(GameTime time)
        {
            // Per-frame update is forwarded to the contest controller and the top panel after the
            // base stage.
            base.Update(time);
            _contestController.Update(time);
            _topPanelController.Update(time);
        }

        public override void Resume()
        {
            base.Resume();

            // Forces a contest refresh after the stage returns to the foreground.
            _contestController.ForceUpdate();
        }

        /// <summary>
        /// Brings a stacked plugin back after a bonus game. StopPlugin had unloaded it, so it is
        /// loaded again synchronously with no cancellation while downloads are paused. A slot is
        /// told its minigame finished, and RunPlugin then re-subscribes its events and restarts it.
        /// </summary>
        private async void ResumePlugin(IPlugin plugin)
        {
            _machineManager.PauseDownload();

            plugin.Load(CancellationToken.None);

            if (plugin is ISlotPlugin)
            {
                (plugin as ISlotPlugin).MinigameFinished();
            }

            RunPlugin(plugin);

            _machineManager.ResumeDownload();
        }

        /// <summary>
        /// Ignores the event while a plugin is loading, because collection may pop the current
        /// plugin. It also stops if the bonus reports that it is not available.
        /// </summary>
        public async void Handle(CollectMGAPEvent message)
        {
            if (IsLoadingInProgress)
            {
                return;
            }

            bool canBeCollected = await _mgap.IsBonusAvailable;
            if (!canBeCollected)
            {
                return;
            }

            await CollectMGAP();
        }

        /// <summary>
        /// MGAP cannot be collected over a bonus game. The bonus plugin is popped first, which
        /// destroys it and resumes the slot below. After collection, a resumed video slot is asked
        /// to restore its bonus game.
        /// </summary>
        private async Task CollectMGAP()
        {
            bool isBonusGame = IsBonusGame;
            bool needRestoreBonus = false;

			if (isBonusGame)
			{
                PopPlugin();
                needRestoreBonus = true;
            }

            await _mgap.TryCollect<StageResultWithException>(this);

            if (needRestoreBonus)
            {
                var _plugin = _currentPlugin as VideoSlotPlugin;
                if (_plugin != null)
                {
                    await _plugin.TryRestoreBonusGame();
                }
            }
        }

        /// <summary>
        /// Creates and loads a plugin. It uses its own cancellation source, separate from the stage
        /// token, and binds its Cancel to the back button so back during loading aborts only this
        /// load. The finally block restores back to FinishStage and resumes downloads whether the
        /// load succeeds, is cancelled or throws.
        /// </summary>
        private async Task StartPluginAsync(IPlugin plugin)
        {
            try
            {
                Log.Debug("Starting plugin...");
                // Machine downloads are paused while the plugin loads and are resumed in finally.
                _machineManager.PauseDownload();

                var cancellationTokenSource = new CancellationTokenSource();
                pluginScreen.HandleBack = cancellationTokenSource.Cancel;

                // A snapshot of feature flags taken at load time. A flag changed later does not
                // reach a running plugin until the next load.
                var pluginFeatures = new PluginFeatures
                {
                    IsAutoSpinEnabled = _featuresChecker.IsEnabled(FeatureType.AutoSpin),
                    IsFiveOfKindEnabled = _featuresChecker.IsEnabled(FeatureType.FiveOfKind),
                    IsMegaWinEnabled = _featuresChecker.IsEnabled(FeatureType.MegaWin),
                    IsBigWinEnabled = _featuresChecker.IsEnabled(FeatureType.BigWin),
                    IsPayToReplayBonusEnabled = _featuresChecker.IsEnabled(FeatureType.PayToReplayBonusGame)
                };

                _isNewRateUsTriggersEnabled = _featuresChecker.IsEnabled(FeatureType.NewRateUsTriggers);

                await plugin.CreateAsync(Static.Game, _commonContentManager, _contestController.ContestPanelSceneObject, pluginFeatures, cancellationTokenSource.Token, _pluginRequestFacade);
                // Load runs on the thread pool, so only CreateAsync runs on the caller's context.
                // Exceptions and cancellation from either step propagate to the caller's catch
                // blocks.
                await Task.Run(() => plugin.Load(cancellationTokenSource.Token));
            }
            finally
            {
                pluginScreen.HandleBack = FinishStage;
                _machineManager.ResumeDownload();
            }
        }

        /// <summary>
        /// Starts a loaded plugin and makes it current. Each += here has a matching -= in
        /// StopPlugin, and the two lists must stay matched. ResumePlugin calls this again for the
        /// same plugin, so a handler missing from StopPlugin would be subscribed twice.
        /// </summary>
        public void RunPlugin(IPlugin plugin)
        {
            _topPanelController.IsPanelVisible = true;
            pluginScreen.Initialize(plugin, _contestController.ContestPanel);

            // Slot and bonus interfaces are checked separately, so a plugin implementing both gets
            // both sets of handlers.
            var slotPlugin = plugin as ISlotPlugin;
            if (slotPlugin != null)
            {
                slotPlugin.StartBonusGameRequest += OnStartBonusGame;
                slotPlugin.BuyCoinsHandler += OnRunningOutOfCoins;
                slotPlugin.FreeSpinsPopupClosed += OnFreeSpinsPopupClosed;
                slotPlugin.GiftsPopupObtained += OnGiftsPopupObtained;
                slotPlugin.ExtraWinGained += OnExtraWinGained;
                slotPlugin.FreeXpBigWinReceived += OnFreeXpBigWinReceived;
                slotPlugin.ScatterPopupClosed += OnScatterPopupClosed;
                slotPlugin.SpinPressed += OnSpinPressed;
                slotPlugin.LevelChanged += OnLevelChanged;
            }

            var bonusPlugin = plugin as IBonusGamePlugin;
            if (bonusPlugin != null)
            {
                bonusPlugin.ShareBonusGame += OnShareBonusGame;
                bonusPlugin.PayToPlayBonusGame += OnPayToPlayBonusGame;
            }

            plugin.CloseRequest += OnCloseRequest;

            plugin.ExperienceChanged += OnExperienceChanged;
            plugin.ExperienceMultiplierChanged += OnExperienceMultiplierChanged;
            plugin.PointsChanged += PluginOnPointsChanged;
            
            // _currentPlugin is assigned only after Start returns.
            plugin.Start();
            _currentPlugin = plugin;
        }

        /// <summary>
        /// Runs a pay-to-replay sub stage for the current bonus plugin. It forwards the same close,
        /// share and points handlers as a plugin so coins and closing follow the usual paths, and
        /// removes them once the sub stage returns. An error without success runs the finish popup
        /// callback from the args. A success refreshes user info, retrying until it works with a
        /// token that is never cancelled.
        /// </summary>
        private async void OnPayToPlayBonusGame(object sender, PayToPlayBonusGameEventArgs args)
        {
            try
            {
                var stage = StageFactory.PayToReplaySubStage() as PayToReplaySubStage;
                var bonus = _currentPlugin as IBonusGamePlugin;

                stage.Initialize(bonus, args.WinAmount, args.InitialBet, args.SubGameId, args.StartParams);
                stage.CloseRequest += OnCloseRequest;
                stage.ShareBonusGame += OnShareBonusGame;
                stage.PointsChanged += PluginOnPointsChanged;

                PayToReplaySubStageResult result = await ShowSubStage(stage, StageParamsBase.Empty);

                stage.CloseRequest -= OnCloseRequest;
                stage.ShareBonusGame -= OnShareBonusGame;
                stage.PointsChanged -= PluginOnPointsChanged;

                if (result.IsError && !result.Succeed)
                {
                    args.ShowFinishPopup.Invoke();
                } 
                else if (result.Succeed)
                {
                    await _requestFacade.CallAndRepeatWhileFails(GetUserInfo, _screen, new CancellationToken());
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Chooses the popup by win type: CritWin maps to the big win popup, MawWin to the mega win
        /// popup and FivekWin to the five-of-a-kind popup. The popup is shown without cancellation.
        /// Rate-us follows only under the new triggers, when the args request it and no handler has
        /// taken the request yet.
        /// </summary>
        private async void OnExtraWinGained(ExtraWinType winType, LevelChangedEventArgs e)
        {
            try
            {
                AnimPopup popup = null;
                if (winType == ExtraWinType.CritWin)
                {
                    popup = await TaskHelpers.WithCancellation(_screenFactory.BigWinPopup(), CancellationToken);
                }
                else if (winType == ExtraWinType.MawWin)
                {
                    popup = await TaskHelpers.WithCancellation(_screenFactory.MegaWinPopup(), CancellationToken);
                }
                else if (winType == ExtraWinType.FivekWin)
                {
                    popup = await TaskHelpers.WithCancellation(_screenFactory.FiveOfKindePopup(), CancellationToken);
                }
                popup.Init();
                await _screen.ShowModal(popup, CancellationToken.None, 0f);
                if (_isNewRateUsTriggersEnabled && e.RateStatus == RateStatus.Request && !e.Handled)
                {
                    // Marks the shared args before showing rate-us, so any later check of the same
                    // args sees the request as taken.
                    e.Handled = true;
                    await ShowRateUs();
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Acts only once the double XP period has ended (remaining time at or below zero). It
        /// fetches user info, retrying until it succeeds, and shows the free double XP popup only
        /// when the XP multiplier feature is usable.
        /// </summary>
        private async void OnFreeXpBigWinReceived()
        {
            var leftTime = GameSession.DoubleXpEndTime - System.DateTime.Now;

            if (leftTime.Ticks <= 0)
            {
                try
                {
                    var result = await _requestFacade.CallAndRepeatWhileFails(GetUserData, _screen, CancellationToken);
                    Slots.Common.Lobby.Model.UserInfo.GetUserInfoResponse param = (Slots.Common.Lobby.Model.UserInfo.GetUserInfoResponse)result;

                    var doubleXP = param.userInfo.GetFeature<Slots.Common.Lobby.Model.UserInfo.XPMultiplier>();

                    if (doubleXP != null && doubleXP.Status == Slots.Common.Lobby.Model.UserInfo.FeatureStatus.Usable)
                    {
                        GameSession.DoubleXpFree = true;
                        Analytics.Instance.FreeDoubleXpReceived(GameSession.CurrentLevel);

                        var popup = await TaskHelpers.WithCancellation(_screenFactory.FreeDoubleXpPopup(), CancellationToken);

                        TotalRewardStatusType?  totalRewardCurrentStatus = null;
                        if (_totalRewardController.IsFeatureEnabled)
                        {
                            totalRewardCurrentStatus = _totalRewardController.CurrentStatus;
                        }

                        // Minutes are rounded up. For example, timeToEnd 90000 ms is 1.5 minutes,
                        // which shows as 2. The other values passed are the XP still needed for
                        // the next level, the next level number, and the total reward status, or
                        // null when that feature is off.
                        popup.Initialize((int)Math.Ceiling(TimeSpan.FromMilliseconds(doubleXP.timeToEnd).TotalMinutes), GameSession.UserLevel.nextLevelExperience - GameSession.CurrentExperience, GameSession.CurrentLevel + 1, totalRewardCurrentStatus);

                        await _screen.ShowModal(popup, CancellationToken);
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// The popup is disposed in finally, whether it was shown, cancelled or failed after
        /// creation.
        /// </summary>
        private async void OnGiftsPopupObtained(object sender, GiftsFreeSpinsEventArgs eventArgs)
        {
            GiftFreeSpinsPopup popup = null;
            try
            {
                popup = await _screenFactory.GiftFreeSpinsPopup();
                popup.Init(eventArgs.CountFreeSpins, eventArgs.IsPlayedNowGiftsFreeSpins);

                await _screen.ShowModal(popup);
            }
            catch (OperationCanceledException)
            {
                
            }
            finally
            {
                if (popup != null)
                {
                    popup.Dispose();
                }
            }
        }

        private async void OnScatterPopupClosed(object sender, ScatterEventArgs e)
        {
            // Sharing only happens when the player chose to share as the scatter popup closed.
            if (e.Share)
            {
                var name = _pluginsFactory.GetSlotName(e.GameId);   
                await TryShare(new ScatterSharing(e.WinAmount, e.GameId, e.IconId, name));
            }   
        }

        private async void OnShareBonusGame(object sender, BonusGameShareEventArgs e)
        {
            await TryShare(new BonusGameSharing(_pluginsFactory.GetSlotName(e.GameId), e.WinAmount, e.GameId));
        }

        /// <summary>
        /// Rate-us here runs only when the new triggers are disabled. With them enabled,
        /// OnExtraWinGained handles it instead.
        /// </summary>
        private async void OnFreeSpinsPopupClosed(object sender, FreeSpinsEventArgs e)
        {
            if (e.Share)
            {
                await TryShare(new FreeSpinsSharing());
            }

            if (!_isNewRateUsTriggersEnabled && e.RateStatus == RateStatus.Request)
            {
                await ShowRateUs();
            }
        }

        /// <summary>
        /// Applies a plugin's points change to the session coins. SimpleAdd uses the plain add, and
        /// anything else goes through the slot-specific add. The cast to long truncates any
        /// fraction.
        /// </summary>
        private void PluginOnPointsChanged(object sender, CountChangedEventArgs countChangedEventArgs)
        {
            if (countChangedEventArgs.SimpleAdd)
            {
                GameSession.AddToCoins((long)countChangedEventArgs.Count);
            }
            else
            {
                GameSession.AddToCoinsFromSlot((long)countChangedEventArgs.Count);
            }

            // Zero and positive counts refresh the contest, with the flag true only for a positive
            // win. Negative counts such as bets skip the refresh.
            if (countChangedEventArgs.Count >= 0)
            {
                _contestController.ForceUpdateContest(countChangedEventArgs.Count > 0);
            }

            IBonusGamePlugin bonusGame = _currentPlugin as IBonusGamePlugin;

            if (bonusGame != null)
            {
                // Overwritten, not summed. Events of 100 and then 250 leave 250 as the bonus
                // total.
                _bonusTotalWin = countChangedEventArgs.Count;
            }
        }

        /// <summary>
        /// Treats Count as the spin's base bet and credits bet times multiplier as experience.
        /// Single throws unless exactly one game has id 1. For example, a bet of 200 with
        /// multiplier 1.5 adds 300 XP and stores 200 as the previous bet.
        /// </summary>
        private void OnExperienceChanged(object sender, CountChangedEventArgs countChangedEventArgs)
        {
            double baseBet = countChangedEventArgs.Count;
            var gameTypeInfo = GameSession.GamesInfo.games.Single(game => game.id == 1);

            if (_currentXpMultiplier == 0)
            {
                _currentXpMultiplier = gameTypeInfo.experienceMultiplier;
            }
            
            double multipliedXp = baseBet * _currentXpMultiplier;

            _betFromPrevSpin = baseBet;
            GameSession.CurrentExperience += multipliedXp;
        }

        private void OnExperienceMultiplierChanged(object sender, CountChangedEventArgs countChangedEventArgs)
        {
            // Credits only the difference on the previous spin's bet. With bet 200, old multiplier
            // 1 and new multiplier 2, this adds 200*2 - 200*1 = 200 XP, then stores 2.
            var additionalXp = _betFromPrevSpin * countChangedEventArgs.Count - _betFromPrevSpin * _currentXpMultiplier;
            GameSession.CurrentExperience += additionalXp;
            _currentXpMultiplier = countChangedEventArgs.Count;
        }

        /// <summary>
        /// Reverses RunPlugin. The plugin is stopped, the panel hidden, the screen released and the
        /// plugin unloaded, and then all handlers are removed. The plugin object survives and can
        /// be restarted by ResumePlugin, which loads and runs it again.
        /// </summary>
        private void StopPlugin(IPlugin plugin)
        {
            plugin.Stop();
            _topPanelController.IsPanelVisible = false;
            pluginScreen.Deinitialize();            
            plugin.Unload();
         
            var slotPlugin = plugin as ISlotPlugin;
            if (slotPlugin != null)
            {
                slotPlugin.StartBonusGameRequest -= OnStartBonusGame;
                slotPlugin.BuyCoinsHandler -= OnRunningOutOfCoins;
                slotPlugin.FreeSpinsPopupClosed -= OnFreeSpinsPopupClosed;
                slotPlugin.GiftsPopupObtained -= OnGiftsPopupObtained;
                slotPlugin.ScatterPopupClosed -= OnScatterPopupClosed;
                slotPlugin.ExtraWinGained -= OnExtraWinGained;
                slotPlugin.FreeXpBigWinReceived -= OnFreeXpBigWinReceived;
                slotPlugin.SpinPressed -= OnSpinPressed;
                slotPlugin.LevelChanged -= OnLevelChanged;
            }

            var bonusPlugin = plugin as IBonusGamePlugin;
            if (bonusPlugin != null)
            {
                bonusPlugin.ShareBonusGame -= OnShareBonusGame;
                bonusPlugin.PayToPlayBonusGame -= OnPayToPlayBonusGame;
            }

            plugin.CloseRequest -= OnCloseRequest;

            plugin.ExperienceChanged -= OnExperienceChanged;
            plugin.ExperienceMultiplierChanged -= OnExperienceMultiplierChanged;
            plugin.PointsChanged -= PluginOnPointsChanged;
        }

        /// <summary>
        /// A bonus plugin is warned before it is stopped and destroyed. Any exception is logged
        /// rather than thrown, so unload and pop paths always continue.
        /// </summary>
        private void DestroyPlugin(IPlugin plugin)
        {
            try
            {
                var bonusGame = plugin as IBonusGamePlugin;
                if (bonusGame != null)
                {
                    bonusGame.WillBeDestroyed();
                }

                StopPlugin(plugin);
                plugin.Destroy();
            }
            catch (Exception ex)
            {
                Log.ErrorException("Something went wrong during plugin destroy", ex);
            }
        }

        /// <summary>
        /// A forced close inside a bonus game leaves the stage. Otherwise the current plugin is
        /// popped, and if no plugin is stacked that pop also finishes the stage. A positive bonus
        /// total is then paid to the resumed video slot. Start params in the args launch another
        /// bonus game flagged as a replay.
        /// </summary>
        private void OnCloseRequest(object sender, CloseRequestEventArgs e)
        {
            if (e.IsForceClose && IsBonusGame)
            {
                FinishStage();
                return;
            }
            PopPlugin();

            if ((_currentPlugin as VideoSlotPlugin) != null && _bonusTotalWin > 0)
            {
                (_currentPlugin as VideoSlotPlugin).OnBonusWin((int)_bonusTotalWin);
                _bonusTotalWin = 0;
            }

            if (e.StartParams != null)
            {
                var args = new MiniGameEventArgs(e.StartParams);
                args.IsNeedReplayBonus = true;
                OnStartBonusGame(null, args);
            }
        }

        /// <summary>
        /// Marks the plugin as loading, which blocks Handle, and adds its loading scene as a child
        /// of the stage screen.
        /// </summary>
        private void ShowLoadingScreen(IPlugin plugin)
        {
            _loadingPlugin = plugin;
            plugin.CreateLoadingScreen(Static.Game, _commonContentManager);
            _screen.SceneObject.AddChild(plugin.LoadingScene);
        }

        /// <summary>
        /// Does nothing when no plugin is loading. The loading reference is cleared even when the
        /// plugin built no loading scene.
        /// </summary>
        private void HideLoadingScreen()
        {
            if (_loadingPlugin != null)
            {
                if (_loadingPlugin.LoadingScene != null)
                {
                    _screen.SceneObject.RemoveChild(_loadingPlugin.LoadingScene);
                    _loadingPlugin.DestroyLoadingScreen();
                }

                _loadingPlugin = null;
            }
        }

        /// <summary>
        /// Starts a bonus game over the current plugin. If the factory has no bonus game for the
        /// current sub game, the slot is told the minigame finished and play goes on. Otherwise the
        /// current plugin is stopped, the bonus is created and loaded, and the stopped plugin is
        /// pushed only after the load succeeds. RunPlugin then makes the bonus current.
        /// </summary>
        private async void OnStartBonusGame(object sender, MiniGameEventArgs e)
        {
            if (!_pluginFactory.IsBonusGameSupported(_currentPlugin.SubGameId))
            {
                var slotPlugin = _currentPlugin as ISlotPlugin;
                if (slotPlugin != null)
                {
                    slotPlugin.MinigameFinished();
                }
                return;
            }

            // Stopping first unsubscribes the slot, so it raises no further events to this stage
            // while the bonus loads.
            StopPlugin(_currentPlugin);

            var plugin = _pluginFactory.CreateBonusGame(Parameters.GameInfo, e.StartParams);
            plugin.SocialService = _socilaService;

            try
            {
                MysteryBoxNotificationOnClose(false);
                ShowLoadingScreen(plugin);

                await StartPluginAsync(plugin);

                HideLoadingScreen();

                _plugins.Push(_currentPlugin);

                RunPlugin(plugin);
            }
            catch (OperationCanceledException ex)
            {
                try
                {
                    plugin.Destroy();
                }
                catch (Exception destroyEx)
                {
                    Log.ErrorException("Something went wrong during plugin destroy", destroyEx);
                }

                if (!(ex is ReconnectInAppException))
                {
                    FinishStage();
                }
                else
                {
                    this._stageManager.PreLobby(new PreLobbyStageParams(PreLobbyStageParams.OpenMode.ApplicationStart)
                    {
                        Target = new LobbyStageTargetPath(),
                        Preloader = _stageManager.Factory.LobbyPreloader()
                    });
                }
            }
            catch (Exception)
            {
                try
                {
                    plugin.Destroy();
                }
                catch (Exception destroyEx)
                {
                    Log.ErrorException("Something went wrong during plugin destroy", destroyEx);
                }

                // The stopped plugin is still current and was not pushed. PopPlugin destroys it
                // and resumes the stack top. If nothing is stacked, as with a first-level bonus,
                // it finishes the stage.
                PopPlugin();

                Analytics.Instance.BonusGameLoadingFailed();
            }
        }

        /// <summary>
        /// Destroys the current plugin and resumes the top of the stack. An empty stack leaves the
        /// stage instead, and the current plugin is then left for OnUnload to destroy.
        /// </summary>
        private void PopPlugin()
        {
            if (_plugins.Count > 0)
            {
                if (_currentPlugin != null)
                {
                    DestroyPlugin(_currentPlugin);
                }
                
                var plugin = _plugins.Pop();
                ResumePlugin(plugin);
                _currentPlugin = plugin;

                return;
            }

            FinishStage();
        }

        /// <summary>
        /// Plays the back sound and leaves for the lobby. The golden room flag comes from the
        /// current plugin's sub game and is false when no plugin is current.
        /// </summary>
        private void FinishStage()
        {
            _soundManager.PlaySound(BACK_TO_LOBBY, false);
            var goldenRoom = _currentPlugin != null && _pluginsManager.IsGoldenRoomGame(_currentPlugin.SubGameId);
            CompleteStage(new BackToLobbyPluginStageResult
                {
                    GoldenRoom = goldenRoom
                });
        }

        /// <summary>
        /// Brackets the coin popups with opened and closed messages to the slot event aggregator.
        /// The popup methods are async void, so the Awaiter's reference count is what lets this
        /// method wait for them. Supplying FixBetEvent selects the insufficient funds popup, whose
        /// Play choice invokes it.
        /// </summary>
        private async void OnRunningOutOfCoins(object sender, BuyCoinsEventArgs e)
        {
            SlotEventModel.Aggregator.SendMessage<global::Plugin.Common.Slot.Events.SlotEvents.PopupIsOpened>();
            var awaiter = new Awaiter();

            if (e.FixBetEvent != null)
            {
                ShowInsufficientFundsPopup(awaiter, () => e.FixBetEvent(this, EventArgs.Empty));
            }
            else
            {
                ShowRunningOutOfCoinsPopup(awaiter);
            }

            await awaiter;

            SlotEventModel.Aggregator.SendMessage<global::Plugin.Common.Slot.Events.SlotEvents.PopupIsClosed>();

            if (_currentPlugin is VideoSlotPlugin)
            {
                (_currentPlugin as VideoSlotPlugin).PopupOnClose();
            }
        }

        /// <summary>
        /// A global overlay is held while the application event and popup run. If the event reports
        /// that a personal offer was shown, no popup appears. AddRef runs before the first await,
        /// so the reference exists by the time the caller awaits the awaiter. Release happens
        /// before the popup choice is acted on.
        /// </summary>
        protected async void ShowRunningOutOfCoinsPopup(Awaiter awaiter)
        {
            try
            {
                OutOfCoinsPopupResult popupResult;
                EventResultFlags eventResult;

                using (Static.OverlayManager.ShowGlobalOverlay(""))
                {
                    awaiter.AddRef();
                    try
                    {
                        eventResult = await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.RunOutOfMoney);

                        if (eventResult.HasFlag(EventResultFlags.PerosonalOfferDisplayed))
                        {
                            return;
                        }

                        var popup = await _screenFactory.OutOfCoinsPopup();
                        popupResult = await Screen.ShowModal(popup);
                    }
                    finally
                    {
                        awaiter.Release();
                    }
                }

                switch (popupResult)
                {
                    // Buying coins goes through the top panel's purchase flow.
                    case OutOfCoinsPopupResult.BuyCoins:
                        _topPanelController.BuyCoins();
                        break;
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Same flow as ShowRunningOutOfCoinsPopup, but it raises the RunOutOfCoins event and
        /// offers a Play choice that runs betAction.
        /// </summary>
        protected async void ShowInsufficientFundsPopup(Awaiter awaiter, Action betAction)
        {
            try
            {
                InsufficientFundsPopupResult popupResult;
                EventResultFlags eventResult;

                using (Static.OverlayManager.ShowGlobalOverlay(""))
                {
                    awaiter.AddRef();
                    try
                    {
                        eventResult = await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.RunOutOfCoins);

                        if (eventResult.HasFlag(EventResultFlags.PerosonalOfferDisplayed))
                        {
                            return;
                        }

                        var popup = await _screenFactory.InsufficientFundsPopup();
                        popupResult = await Screen.ShowModal(popup);
                    }
                    finally
                    {
                        awaiter.Release();
                    }
                }

                switch (popupResult)
                {
                    case InsufficientFundsPopupResult.BuyCoins:
                        _topPanelController.BuyCoins();
                        break;
                    case InsufficientFundsPopupResult.Play:
                        betAction();
                        break;
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        private Task<Slots.Common.Lobby.Model.UserInfo.GetUserInfoResponse> GetUserInfo()
        {
            // Passed as the request delegate to CallAndRepeatWhileFails after a successful
            // pay-to-replay.
            return _lobbyService.GetUserInfoAsync();
        }

        private Task<Slots.Common.Lobby.Model.UserInfo.GetUserInfoResponse> GetUserData()
        {
            // Used by OnFreeXpBigWinReceived to refresh feature status through
            // CallAndRepeatWhileFails.
            return _lobbyService.GetUserInfoAsync();
        }

    }
}
