/*
 * Sets up the program's services in a Funq container before the game runs. Initialize first points
 * NLog at the platform's log targets. It then downloads the dynamic config text over HTTP,
 * registers the shared services, and lets RegisterPlatformServices turn that text into the
 * DynamicConfig instance before TrackInstall runs. Registrations only store factories: objects are
 * built on first resolve and kept one per container, except the PerRequest ones. One
 * EventAggregator serves as both listener hub and publisher, and objects passed through
 * SubscribeToEvents join it when they are first built.
 */
#region include

using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Facebook;
using Funq;
using NLog;
using NLog.Internal;
using NLog.Targets;
using BrivaRix.Common.Bonuses;
using BrivaRix.Common.DeveloperTools;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.AccountRestoration;
using BrivaRix.Common.Managers.Contests;
using BrivaRix.Common.Managers.Gifts;
using BrivaRix.Common.Managers.InApp;
using BrivaRix.Common.Managers.Leaderboard;
using BrivaRix.Common.Managers.Payments;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Managers.SocialSharing;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Managers.Tutorial;
using BrivaRix.Common.Notifications;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Lobby.Friends;
using BrivaRix.Common.Stages.Lobby.Gift;
using BrivaRix.Common.Stages.Lobby.InApp;
using Slots.Common;
using Slots.Common.AdExchange;
using Slots.Common.Authentication;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Cache;
using Slots.Common.Config;
using Slots.Common.Content;
using Slots.Common.DeveloperTools;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using Slots.Common.Machines;
using Slots.Common.Navigation;
using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Notifications;
using Slots.Common.Payments;
using Slots.Common.Plugin;
using Slots.Common.Utils;
using Evtero;
using MaintenanceChecker = Slots.Common.Network.MaintenanceChecker;
using Plugin.Common;
using Plugin.Common.Slot;

#endregion

#pragma warning disable 4014

namespace BrivaRix.Common.Bootstrapper
{
    /// <summary>
    /// Subclasses must supply GetPlatformLogTargets and may override the platform identity,
    /// RegisterLightweightServices, RegisterPlatformServices and TrackInstall.
    /// </summary>
    public abstract class BootstrapperBase : IDisposable
    {
        #region Dynamic config key constants
        /// <summary>
        /// Dynamic config key read by IsAdxEnabled; its value is expected as text that
        /// Boolean.TryParse accepts, such as "true" or "False".
        /// </summary>
        protected const string ADXServiceEnabled = "other:ADXServiceEnabled";
        #endregion Dynamic config key constants

        /// <summary>
        /// Milliseconds the config download may take before HttpClient cancels it, i.e. five
        /// seconds; a timeout ends in the catch of GetDynamicConfig and yields an empty string.
        /// </summary>
        private const int TIMEOUT_TO_DOWNLOAD_DYNAMIC_CONFIG = 5000;

        /// <summary>
        /// Raw config text from the server. It is empty until Initialize awaits the download and
        /// stays empty when the download fails; RegisterPlatformServices parses whatever is here.
        /// </summary>
        private string _dynamicConfigString = string.Empty;

        protected BootstrapperBase(IPlatform platform)
        {
            // With DefaultReuse set to Container, a plain Container.Register factory also runs
            // once per container, so only PerRequest registrations give a new object on each
            // resolve.
            Container = new Container
            {
                DefaultReuse = ReuseScope.Container
            };
            this._platform = platform;
        }

        public readonly Container Container;
        protected EventAggregator EventAggregator;
        private readonly IPlatform _platform;
        /// <summary>
        /// Null until RegisterPlatformServices runs; IsAdxEnabled treats null as ADX being off.
        /// </summary>
        protected DynamicConfig _dynamicConfig;

        protected abstract IEnumerable<TargetWithLayout> GetPlatformLogTargets();

        /// <summary>
        /// Can run before Initialize, as it only invokes the subclass hook and needs neither the
        /// log setup nor the downloaded config.
        /// </summary>
        public void InitializeEarly()
        {
            RegisterLightweightServices();
        }

        protected bool IsAdxEnabled
        {
            get
            {
                // Before RegisterPlatformServices has run there is no config to ask, so the answer
                // is false.
                if (_dynamicConfig == null)
                    return false;

                try
                {
                    // Probe call whose result is thrown away: any exception from Get is taken to
                    // mean the key is absent.
                    _dynamicConfig.Get<string>(ADXServiceEnabled);
                }
                catch (Exception) //Nothing to do. We have no field in Dynamic Config
                {
                    Log.Info("No ADX Field in Dynamic Config");
                    return false;
                }

                bool isAdxEnables;
                // TryParse ignores case and surrounding spaces, so "True" or " true " give true;
                // any other text, such as "1" or "yes", leaves the out value false.
                Boolean.TryParse(_dynamicConfig.Get<string>(ADXServiceEnabled), out isAdxEnables);

                return isAdxEnables;
            }
        }

        protected virtual void RegisterLightweightServices()
        {
        }

        /// <summary>
        /// Order matters here. Logging is configured first so the later Log calls reach the
        /// platform targets. The config text must be downloaded before RegisterPlatformServices
        /// parses it. TrackInstall runs last so an override can resolve any registered service.
        /// </summary>
        public virtual async Task Initialize(BrivaRixGame game)
        {
            InitLog();

            _dynamicConfigString = await LoadDynamicConfigFromServer();

            Log.Info("Registering services in IoC container");
            RegisterCommonService(game);
            RegisterPlatformServices();
            TrackInstall();
            Log.Info("Registering services in IoC container... OK");
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Container.Dispose also disposes the disposable instances the container owns, but not
        /// DownloadManager, which is marked as externally owned. EventAggregator is registered as
        /// an instance, so it is disposed here on its own.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            Container.Dispose();
            EventAggregator.Dispose();
        }


        /// <summary>
        /// GetPlatformType feeds DynamicConfig.SetPlatform while GetPlatformName goes into the
        /// config request URL, so a subclass for another platform overrides both; the default is
        /// iOS.
        /// </summary>
        protected virtual PlatformType GetPlatformType()
        {
            return PlatformType.Ios;
        }

        /// <summary>
        /// Sent as the platformType query value, e.g. platformType=IOS.
        /// </summary>
        protected virtual string GetPlatformName()
        {
            return "IOS";
        }

        /// <summary>
        /// Returns the response body as text, or an empty string when anything in the try throws,
        /// such as a bad URL, a network failure or the timeout. Errors are logged, not rethrown, so
        /// a failed download does not stop Initialize.
        /// </summary>
        private async Task<string> GetDynamicConfig(string url)
        {
            try
            {
                // A fresh HttpClient per call, disposed when the using block ends.
                using (var httpClient = new HttpClient())
                {
                    httpClient.Timeout = TimeSpan.FromMilliseconds(TIMEOUT_TO_DOWNLOAD_DYNAMIC_CONFIG);
                    httpClient.DefaultRequestHeaders.IfModifiedSince = DateTime.UtcNow;
                    var response = await httpClient.GetAsync(new Uri(url));
                    string res = await response.Content.ReadAsStringAsync();
                    return res;
                }
            }
            catch (Exception e)
            {
                Log.ErrorException("Error while loading dynamic config:", e);
            }
            return string.Empty;
        }

        protected virtual void TrackInstall()
        {
        }

        private async Task<string> LoadDynamicConfigFromServer()
        {
            string url = "https://config.slots-backend.example/mobile/php/DynamicConfig.php";

            // Example: a ResourcesSize of 2048 by 1536 gives resolution=2048x1536.
            var deviceInfo = Static.DeviceInfo;
            var screen = deviceInfo.ResourcesSize.Width + "x" + deviceInfo.ResourcesSize.Height;
            // The base URL becomes part of the format string. The five values fill the query in
            // order: platform name, a fixed gameType of 4, the app version, the resolution, and
            // yml as the requested response type.
            url = string.Format(url + "?platformType={0}&gameType={1}&clientVersion={2}&resolution={3}&responseType={4}", GetPlatformName(), "4", deviceInfo.ApplicationVersion, screen, "yml");

            var result = await GetDynamicConfig(url);
            return result;
        }

        /// <summary>
        /// The program logs to the targets its platform gives (the device's log, a file of the
        /// run), from Info up.
        /// </summary>
        private void InitLog()
        {
            var config = new NLog.Config.LoggingConfiguration();
            // Each target gets its own rule that matches every logger name ("*") from Info upward,
            // so Debug and Trace messages are dropped; with no targets nothing is logged.
            foreach (var target in GetPlatformLogTargets())
            {
                config.AddTarget(target.Name, target);
                config.LoggingRules.Add(new NLog.Config.LoggingRule("*", LogLevel.Info, target));
            }
            // Assigning Configuration replaces any earlier setup and reconfigures existing
            // loggers, including the static Log created before this runs.
            LogManager.Configuration = config;
        }

        private void RegisterCommonService(BrivaRixGame game)
        {
            // Each factory runs on first resolve, so a service may depend on types registered
            // further down. Some, like DynamicConfig, are registered later in
            // RegisterPlatformServices, so nothing should be resolved before Initialize has
            // finished registering.
            Singleton(c => new LobbyService(c.Resolve<SessionManager>(), c.Resolve<RequestManager>(), c.Resolve<RequestFactory>(), c.Resolve<IDeviceInfo>(), c.Resolve<IEventPublisher>(), c.Resolve<IUriResolver>(), c.Resolve<GameSession>(), c.Resolve<IIdService>()));
            Singleton(c => new GameService(c.Resolve<SessionManager>(), c.Resolve<RequestManager>(), c.Resolve<RequestFactory>()));
            Singleton(c => new UserService(c.Resolve<SessionManager>(), c.Resolve<RequestManager>(), c.Resolve<RequestFactory>(), c.Resolve<IEventPublisher>(), c.Resolve<IAdxService>(), c.Resolve<IDeviceInfo>()));
            Singleton(c => new BonusService(c.Resolve<SessionManager>(), c.Resolve<RequestManager>(), c.Resolve<RequestFactory>(), c.Resolve<IEventPublisher>()));
            Singleton(c => new ContestService(c.Resolve<SessionManager>(), c.Resolve<RequestManager>(), c.Resolve<RequestFactory>()));
            Singleton(c => new TotalRewardController(c.Resolve<LobbyService>(), c.Resolve<RequestFacade>(), c.Resolve<UserSettings>(), c.Resolve<INetworkConnectionManager>(),
                                                            c.Resolve<ScreenFactory>(), c.Resolve<GameSession>(), c.Resolve<StageManager>(), c.Resolve<IKeyValueStorage>(), c.Resolve<IOneRewardWidget>(),
                                                            c.Resolve<FeaturesChecker.FeaturesChecker>(), c.Resolve<DynamicConfig>(), c.Resolve<ISocialService>()));

            // Created before the instance registrations below, which take this object directly;
            // the lambdas that use the field read it at resolve time.
            EventAggregator = new EventAggregator();
            // Image cache folder named cached_images under the user's Personal folder.
            Singleton(c => new CacheManager(Path.Combine(FileUtils.GetFolderPath(Environment.SpecialFolder.Personal), "cached_images")));
            Singleton(c =>
            {
                var resourceManager = new ResourceManager(game, _platform, c.Resolve<Evtero.IPathResolver>(), c.Resolve<UserSettings>());
                // The special assets' downloads are where a seasonal package is switched to.
                resourceManager.SetSpecialAssetsManager(c.Resolve<ISpecialAssetsManager>());
                return resourceManager;
            });
            // One EventAggregator serves as IEventAggregator, as its own type and as
            // IEventPublisher, so publishers and listeners reach the same object.
            Container.Register<IEventAggregator>(EventAggregator);
            Container.Register(EventAggregator);
            Container.Register<IEventPublisher>(EventAggregator);
            Singleton(c => new FeaturesChecker.FeaturesChecker(c.Resolve<DynamicConfig>(), c.Resolve<IDeviceInfo>(), c.Resolve<IUriResolver>(), c.Resolve<GameSession>()));
            Singleton(c => new GlobalClientSettings(c.Resolve<IUriResolver>()));
            // Objects held by Static are handed out as they are rather than built by the
            // container.
            Singleton(c => Static.DeeplinkingService);
            Singleton(c => new Dispatch(_platform.GameThreadEnvironment));
            Singleton(c => Static.DeviceScreen);
            Singleton(c => new CompatibilityManager(c.Resolve<IDeviceInfo>()));
            Container.Register(c => new TestController(c.Resolve<IDebugDisplay>(), c.Resolve<ScreenFactory>(), _platform, c.Resolve<StageManager>(), c.Resolve<IKeyValueStorage>(), c.Resolve<IDeviceInfo>(), EventAggregator, c.Resolve<UserSettings>()));
            Singleton(c => new AuthenticationFlowFacade(c.Resolve<UserService>(), c.Resolve<UserSettings>(), c.Resolve<ISocialService>(), c.Resolve<GameSession>(), EventAggregator, c.Resolve<SessionManager>(), c.Resolve<INetworkConnectionManager>()));
            Singleton(c => new RequestManager(c.Resolve<DtoFormatter>(), c.Resolve<IUriResolver>(), c.Resolve<IHttpRequestProcessor>(), c.Resolve<IDebugDisplay>()));
            Singleton(c => new RequestFactory(c.Resolve<UserSettings>(), c.Resolve<IDeviceInfo>(), c.Resolve<IIdService>(), c.Resolve<GameSession>(), c.Resolve<IAdxService>()));
            Singleton<IHttpRequestProcessor>(c => new HttpRequestProcessor());
            Container.Register(c => new InAppMessageHandler(c.Resolve<IBrowser>()));
            Singleton(c => new NavigationStackService());
            Container.Register<IConsistentKeyValueStorage>(c => new ConsistentKeyValueStorage());
            Singleton(c => new UserSettings(c.Resolve<IKeyValueStorage>(), c.Resolve<IConsistentKeyValueStorage>(), c.Resolve<DynamicConfig>()));
            Container.Register(c => new VirtualKeyboardController(_platform));
            Singleton(c => new PurchaseValidator(c.Resolve<IUriResolver>()));
            Singleton(c => new PaymentStorage(c.Resolve<IKeyValueStorage>()));
            Singleton(c => new PaymentService(c.Resolve<LobbyService>(), c.Resolve<PurchaseValidator>(), c.Resolve<PaymentStorage>(), c.Resolve<IPurchaseService>(), c.Resolve<IEventAggregator>(), c.Resolve<ISocialService>()));
            Container.Register(c => new PluginFactory(c.Resolve<GameService>(), c.Resolve<UserSettings>(), c.Resolve<GameSession>(), c.Resolve<IUserAvatarLoader>()));
            // Static.Game is cast to SlotsGame; a game of another type throws InvalidCastException
            // when this factory is first resolved.
            Container.Register(c => new SlotGameFactory((SlotsGame)Static.Game, c.Resolve<GameService>(), c.Resolve<UserSettings>(), c.Resolve<GameSession>(), c.Resolve<IUserAvatarLoader>(), c.Resolve<Slots.Common.DeviceInfo.IDeviceInfo>()));
            Singleton(c => new AccountRestorationManager(c.Resolve<FeaturesChecker.FeaturesChecker>(), c.Resolve<UserService>(), c.Resolve<UserSettings>(), c.Resolve<DynamicConfig>(), c.Resolve<GameSession>(), c.Resolve<StageManager>()));
            Singleton(c => new ApplicationEventsAggregator(c.Resolve<AccountRestorationManager>(), c.Resolve<TotalRewardController>(), c.Resolve<PersonalOffersService>(), c.Resolve<CacheManager>(), c.Resolve<GoldenRoomManager>()));
            Singleton(c => new SocialNetworkRewardController(c.Resolve<GameSession>(), c.Resolve<BonusServiceFacade>(), c.Resolve<RequestFacade>(), c.Resolve<ScreenFactory>()));
            Singleton(c => new LifecycleManager(c.Resolve<DeviceSpaceController>(), c.Resolve<INetworkConnectionManager>(), c.Resolve<IDebugDisplay>(), c.Resolve<StageManager>(), c.Resolve<RequestManager>(), c.Resolve<IEventAggregator>()));
            Container.Register<IDebugDisplay>(c => new DebugDisplayStub());
            Container.Register(c => new BonusServiceFacade(c.Resolve<BonusService>()));
            Container.Register(c => new SessionManager());
            Container.Register(c => new TutorialManager(c.Resolve<UserSettings>(), c.Resolve<GameSession>(), c.Resolve<ScreenFactory>(), c.Resolve<FeaturesChecker.FeaturesChecker>()));
            Singleton(c => new GiftManager(c.Resolve<UserSettings>(), c.Resolve<LobbyService>(), c.Resolve<ISocialService>(), c.Resolve<BonusService>(), c.Resolve<GameSession>()));
            Singleton(c => new GoldenRoomManager(c.Resolve<ScreenFactory>(), c.Resolve<StageManager>(), c.Resolve<PluginsManager>(), c.Resolve<GameSession>(), c.Resolve<FeaturesChecker.FeaturesChecker>()));
            Singleton(c => new LeaderboardManager(c.Resolve<LobbyService>(), c.Resolve<ISocialService>(), c.Resolve<GameSession>()));
            Container.Register(c => new SendGiftController(c.Resolve<GiftManager>(), c.Resolve<ISocialService>(), c.Resolve<ScreenFactory>()));
            // Wrapping in SubscribeToEvents makes the new object a listener of the shared
            // EventAggregator the first time it is built; as a singleton it is added only once.
            Singleton(c => SubscribeToEvents(new StageManager(c.Resolve<StageFactory>(), c.Resolve<SpecialAssetsSwitcher>(), c.Resolve<FeaturesChecker.FeaturesChecker>(), c.Resolve<GameSession>())));
            Singleton(c => SubscribeToEvents(new InviteFriendsController(c.Resolve<ScreenFactory>(), c.Resolve<ISocialService>(), c.Resolve<RequestFacade>())));
            Singleton(c => SubscribeToEvents(new InAppManager(c.Resolve<LobbyService>(), c.Resolve<IKeyValueStorage>())));
            // StageFactory is handed the container itself, along with the common content manager
            // taken from the ResourceManager singleton.
            Container.Register(c => new StageFactory(c.Resolve<EventAggregator>(), c.Resolve<ResourceManager>().CommonContentManager, Container, game));
            Singleton(c => new DeviceSpaceChecker(c.Resolve<IDeviceInfo>()));
            Singleton(c => new DeviceSpaceController(c.Resolve<DeviceSpaceChecker>(), c.Resolve<ScreenFactory>(), c.Resolve<StageManager>()));
            Singleton(c => new ScreenFactory(c.Resolve<FeaturesChecker.FeaturesChecker>(), c.Resolve<GameSession>(), c.Resolve<CoinsAnimator>(), c.Resolve<UserSettings>(), c.Resolve<DynamicConfig>(), c.Resolve<IBrowser>(), c.Resolve<CacheManager>(), c.Resolve<PluginsManager>(), c.Resolve<IMachineManager>(), c.Resolve<NavigationStackService>(),
                                              c.Resolve<IEventAggregator>(), c.Resolve<IUserAvatarLoader>(), c.Resolve<ResourceManager>(), c.Resolve<IClipboardManager>(), c.Resolve<VirtualKeyboardController>(), c.Resolve<IDeviceInfo>(), c.Resolve<ISpecialAssetsManager>(), c.Resolve<ISocialService>(), game));
            Singleton(c => new CoinsAnimator());
            Container.Register(c => new MaintenanceChecker(c.Resolve<IUriResolver>()));
            Container.Register(c => new RequestFacade(c.Resolve<StageManager>(), c.Resolve<ScreenFactory>(), c.Resolve<RequestManager>(), c.Resolve<UserSettings>(), c.Resolve<MaintenanceChecker>(), c.Resolve<INetworkConnectionManager>()));
            // Alias: resolving RequestFacadeBase returns the same RequestFacade instance, since
            // RequestFacade is reused within the container; ILoadingOverlayManager and
            // IUserAvatarLoader below work the same way.
            Container.Register<RequestFacadeBase>(c => c.Resolve<RequestFacade>());
            Container.Register(c => new SoundManager(_platform, c.Resolve<ResourceManager>().SoundsContentManager, c.Resolve<UserSettings>()));
            Singleton(c => SubscribeToEvents(new GameSession(c.Resolve<IDeviceInfo>())));
            Singleton(c => new DeviceEnvironment());
            Singleton(c => new LoadingOverlayManager());
            Container.Register<ILoadingOverlayManager>(c => c.Resolve<LoadingOverlayManager>());
            // Owner.External keeps the container from disposing DownloadManager when the container
            // itself is disposed.
            Container.Register(c => new DownloadManager(c.Resolve<DeviceEnvironment>())).OwnedBy(Owner.External);
            Container.Register(c => new RemotePackageProvider(c.Resolve<IUriResolver>(), c.Resolve<IDeviceInfo>()));
            Container.Register(c => new PackageManager(c.Resolve<IKeyValueStorage>()));
            Container.Register(c => new ProgressReporter(EventAggregator));
            Container.Register<IMachineManager>(c => SubscribeToEvents(new MachineManager(c.Resolve<DeviceSpaceChecker>(), c.Resolve<DownloadManager>(), c.Resolve<PackageManager>(), c.Resolve<ISpecialAssetsManager>(), c.Resolve<RemotePackageProvider>(), c.Resolve<IStorage>(), c.Resolve<IDeviceInfo>(), c.Resolve<UserSettings>(), c.Resolve<ProgressReporter>(), c.Resolve<INetworkConnectionManager>(), c.Resolve<SlotGameFactory>())));
            Container.Register<ISpecialAssetsManager>(c => SubscribeToEvents(new SpecialAssetsManager(c.Resolve<DeviceSpaceChecker>(), c.Resolve<UserSettings>(), c.Resolve<DownloadManager>(), c.Resolve<IStorage>(), c.Resolve<IDeviceInfo>(), c.Resolve<IUriResolver>(), c.Resolve<INetworkConnectionManager>(), game)));
            Container.Register(c => new SpecialAssetsSwitcher(c.Resolve<ISpecialAssetsManager>(), c.Resolve<ResourceManager>(), c.Resolve<ScreenFactory>(), c.Resolve<FeaturesChecker.FeaturesChecker>()));
            Container.Register(c => new DeeplinkController(c.Resolve<TotalRewardController>(), c.Resolve<DeeplinkingService>(), c.Resolve<GiftManager>(), c.Resolve<ScreenFactory>(), c.Resolve<GameSession>(), c.Resolve<StageManager>(), c.Resolve<RequestFacade>()));
            Singleton(c => new PaymentPagesManager(c.Resolve<LobbyService>(), c.Resolve<GameSession>(), c.Resolve<CacheManager>(), game));
            // IFacebook is passed as a delegate bound to the container, so it is resolved when
            // FacebookService calls the delegate, not when FacebookService is built.
            Singleton<ISocialService>(c => new FacebookService(c.Resolve<DynamicConfig>(), new Func<IFacebook>(c.Resolve<IFacebook>), c.Resolve<IKeyValueStorage>()));
            Singleton(c => SubscribeToEvents(new LocalNotificationsScheduler(c.Resolve<UserSettings>(), c.Resolve<INotificationProcessor>(), c.Resolve<FeaturesChecker.FeaturesChecker>())));
            Container.Register(c => new PluginsManager(c.Resolve<GameSession>(), c.Resolve<SlotGameFactory>(), EventAggregator, c.Resolve<FeaturesChecker.FeaturesChecker>()));
            Container.Register(c => new UserAvatarLoader(c.Resolve<CacheManager>(), c.Resolve<UserSettings>(), c.Resolve<ISocialService>(), c.Resolve<GameSession>()));
            Container.Register<IUserAvatarLoader>(c => c.Resolve<UserAvatarLoader>());
            Singleton(c => new PersonalOffersCooldownController());
            Singleton(c => new PersonalOffersTriggersScheduler(c.Resolve<PersonalOffersService>()));
            Singleton(c => new PersonalOffersService(c.Resolve<LobbyService>(), c.Resolve<GameSession>(), c.Resolve<RequestFacadeBase>(), c.Resolve<PersonalOffersCooldownController>()));
            Singleton(c => SubscribeToEvents(new ContestsManager(c.Resolve<ContestService>(), c.Resolve<PluginsManager>(), c.Resolve<GameSession>(), c.Resolve<IDeviceInfo>(), c.Resolve<FeaturesChecker.FeaturesChecker>())));
            Singleton(c => new SocialSharingService(c.Resolve<GameSession>(), c.Resolve<ISocialService>(), c.Resolve<LobbyService>(), c.Resolve<UserSettings>(), c.Resolve<DynamicConfig>(), c.Resolve<SendGiftController>()));
            Singleton(c => SubscribeToEvents(new MGAPBonus.MGAPChecker(c.Resolve<LobbyService>(), c.Resolve<DynamicConfig>(), c.Resolve<FeaturesChecker.FeaturesChecker>(), c.Resolve<RequestFacade>())));
            // MGAPBonus gets the MGAPChecker singleton registered just above, so both refer to one
            // checker and both listen on the aggregator.
            Singleton(c => SubscribeToEvents(new MGAPBonus(c.Resolve<FeaturesChecker.FeaturesChecker>(), c.Resolve<StageManager>(), c.Resolve<StageFactory>(), c.Resolve<IEventAggregator>(), c.Resolve<MGAPBonus.MGAPChecker>())));
            Singleton(c => new SuperBonus(c.Resolve<BonusService>(), c.Resolve<StageManager>(), c.Resolve<StageFactory>(), c.Resolve<RequestFacade>(), c.Resolve<GameSession>(), c.Resolve<ILoadingOverlayManager>()));

            // PerRequest factories run on every resolve; RequestManager, a singleton, still keeps
            // the one DtoFormatter it received.
            PerRequest(c => new DtoFormatter());
            PerRequest(c => new GameDevTools(c.Resolve<LobbyService>(), c.Resolve<StageManager>(),c.Resolve<RequestFacade>()));
            // IDevTools and IGameDevTools both resolve GameDevTools, which is per request, so each
            // resolve of either returns a new object.
            PerRequest<IDevTools>(c => c.Resolve<GameDevTools>());
            PerRequest<IGameDevTools>(c => c.Resolve<GameDevTools>());
        }

        protected void PerRequest<T>(Func<Container, T> func)
        {
            Container.Register(func).ReusedWithin(ReuseScope.None);
        }

        /// <summary>
        /// Sets one instance per container explicitly, the same as the DefaultReuse set in the
        /// constructor.
        /// </summary>
        protected void Singleton<T>(Func<Container, T> func)
        {
            Container.Register(func).ReusedWithin(ReuseScope.Container);
        }

        /// <summary>
        /// Static, so it exists before InitLog; messages sent earlier go to whatever NLog
        /// configuration is in place at that time.
        /// </summary>
        protected readonly static NLog.Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// An override must call this base method, or DynamicConfig, which many factories resolve,
        /// is never registered.
        /// </summary>
        protected virtual void RegisterPlatformServices()
        {
            // Parses the downloaded text; when Parse returns null, the built-in
            // DynamicConfigGenerated.Map is used instead.
            var configFields = DynamicConfig.Parse(_dynamicConfigString);
            _dynamicConfig = configFields != null ? new DynamicConfig(configFields) : new DynamicConfig(DynamicConfigGenerated.Map);
            // The platform is set before registration, so any resolved DynamicConfig already
            // carries it.
            _dynamicConfig.SetPlatform(GetPlatformType());
            // Registered as an instance, so every Resolve<DynamicConfig> returns this object, and
            // IsAdxEnabled reads it through _dynamicConfig.
            Container.Register(_dynamicConfig);
        }

        /// <summary>
        /// Returns the instance unchanged so the call fits inside a factory lambda. It needs
        /// EventAggregator, which is only set once RegisterCommonService has run.
        /// </summary>
        public T SubscribeToEvents<T>(T instance)
        {
            EventAggregator.AddListener(instance);
            return instance;
        }
    }
}
