/*
 * Builds the game's stages, sub-stages, preloaders and panel controllers on demand from a Funq
 * child container. The constructor wraps the parent container in a child and registers one
 * creation lambda per type. Nothing is built until a factory method calls Resolve; at that point
 * the lambda pulls its dependencies through the container chain. Most types use ReuseScope.None,
 * so each call returns a new object, while SlotStage is shared across the hierarchy. Methods that
 * take arguments configure the resolved object after it is built, and the three top panel methods
 * also subscribe it to the event aggregator.
 */
#region Using Directives

using System.Collections.Generic;
using System.Threading;
using BrivaRix.Common.Bonuses;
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
using BrivaRix.Common.Managers.Tutorial;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Screens.MGAP;
using BrivaRix.Common.Screens.SuperBonus;
using BrivaRix.Common.Stages.BuyCoins;
using BrivaRix.Common.Stages.BuyMachine;
using BrivaRix.Common.Stages.DoubleXp;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.Lobby.DailyBonus;
using BrivaRix.Common.Stages.Lobby.Friends;
using BrivaRix.Common.Stages.Lobby.Gift;
using BrivaRix.Common.Stages.Lobby.InApp;
using BrivaRix.Common.Stages.Lobby.SuperBonus;
using BrivaRix.Common.Stages.MGAP;
using BrivaRix.Common.Stages.MysteryGift;
using BrivaRix.Common.Stages.PayToReplay;
using BrivaRix.Common.Stages.PersonalOffers;
using BrivaRix.Common.Stages.PreLobby;
using BrivaRix.Common.Stages.Plugin;
using BrivaRix.Common.Stages.Slot;
using BrivaRix.Common.Stages.Transitions;
using BrivaRix.Common.Stages.Transitions.Manager;
using Funq;
using Evtero.Content;
using Plugin.Common;
using Plugin.Common.Slot;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Cache;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Machines;
using Slots.Common.Navigation;
using Slots.Common.Network;
using Slots.Common.Payments;
#endregion

namespace BrivaRix.Common.Stages
{
    /// <summary>
    /// Implements IStageFactory by keeping all construction logic in container registrations. Each
    /// public method is a thin Resolve call, sometimes followed by attaching a view or setting a
    /// value the container cannot supply.
    /// </summary>
    public class StageFactory : IStageFactory
    {
        /// <summary>
        /// Passed directly into some registrations instead of being resolved, and used to subscribe
        /// top panel controllers. Registrations that resolve EventAggregator or IEventAggregator
        /// from the container get whatever the container holds, not this field.
        /// </summary>
        private readonly EventAggregator _eventAggregator;
        /// <summary>
        /// Handed as-is to the PluginStage and SlotStage constructors. Their lambdas read it each
        /// time one of them is resolved.
        /// </summary>
        private readonly IHierarchicContentManager _commonContentManager;
        /// <summary>
        /// Child of the container given to the constructor. It holds every registration made here,
        /// and every factory method resolves from it. The protected constructor leaves it null.
        /// </summary>
        private Container _factoryContainer;
        /// <summary>
        /// Captured by the LobbyStage, LobbyContestsController and lobby top panel lambdas, which
        /// read ComponentManager from it at resolve time. Other registrations read
        /// Static.Game.ComponentManager instead.
        /// </summary>
        private BrivaRixGame _game;

        /// <summary>
        /// Leaves the container and every field unset. A derived type built this way gets a
        /// NullReferenceException from any inherited method that resolves from the container. Only
        /// LobbyTopPanelController and BeSocialController are virtual and can be replaced.
        /// </summary>
        protected StageFactory()
        {
        }

        /// <summary>
        /// The parent container supplies the shared services; the registrations made here add the
        /// stage-level types on top of it.
        /// </summary>
        public StageFactory(EventAggregator eventAggregator, IHierarchicContentManager commonContentManager, Container parentContainer, BrivaRixGame game)
        {
            _eventAggregator = eventAggregator;
            _commonContentManager = commonContentManager;
            _game = game;

            // A child container takes the registrations below without changing the parent. A
            // dependency the child does not register, such as GameSession or RequestFacade, is
            // looked up in the parent, so it has to be registered somewhere up that chain.
            _factoryContainer = parentContainer.CreateChildContainer();

            // The lambdas capture this and read _eventAggregator, _commonContentManager and _game
            // each time they run. Those fields therefore only need to be set before the first
            // Resolve, not before registration.
            MakeFactoryRegistrations();
        }

        /// <summary>
        /// Each Register call stores a lambda keyed by the type it returns, or by the explicit type
        /// argument. Because lambdas run only on Resolve, the order of these calls does not matter.
        /// A missing dependency surfaces only when the matching factory method is first called.
        /// </summary>
        private void MakeFactoryRegistrations()
        {
            // ReuseScope.None means GiftSubStage, and every other type registered this way, is
            // constructed afresh on each Resolve. State set on one instance never carries into the
            // next call's result.
            _factoryContainer.Register(c => new GiftSubStage(
                c.Resolve<ISocialService>(), c.Resolve<ScreenFactory>(), c.Resolve<GameSession>(), c.Resolve<GiftManager>(),
                c.Resolve<SendGiftController>(), c.Resolve<InviteFriendsController>(), c.Resolve<RequestFacade>(), c.Resolve<TotalRewardController>(),
                c.Resolve<BonusService>())).ReusedWithin(ReuseScope.None);

            _factoryContainer.Register(c => new FriendsSubStage(c.Resolve<LeaderboardManager>(), c.Resolve<ScreenFactory>(),
                c.Resolve<ISocialService>(), c.Resolve<GiftManager>(), c.Resolve<RequestFacade>(), c.Resolve<InviteFriendsController>())).ReusedWithin(ReuseScope.None);

            _factoryContainer.Register(c => new PersonalOfferSubStage(c.Resolve<TotalRewardController>(), c.Resolve<ApplicationEventsAggregator>(),
                c.Resolve<RequestFacade>(), c.Resolve<ScreenFactory>(), c.Resolve<PaymentService>(), c.Resolve<PersonalOffersService>(), c.Resolve<GameSession>(),
                c.Resolve<IEventAggregator>(), c.Resolve<ISocialService>())).ReusedWithin(ReuseScope.None);

            _factoryContainer.Register(c => new BuyCoinsSubStage(c.Resolve<TotalRewardController>(), c.Resolve<ScreenFactory>(),
                c.Resolve<LobbyService>(), c.Resolve<PaymentService>(), c.Resolve<RequestFacade>(), c.Resolve<GameSession>(),
                c.Resolve<ApplicationEventsAggregator>(), c.Resolve<IEventAggregator>(), c.Resolve<ISocialService>())).ReusedWithin(ReuseScope.None);

            _factoryContainer.Register(c => new BuyDoubleXpSubStage(c.Resolve<TotalRewardController>(), c.Resolve<ApplicationEventsAggregator>(),
                c.Resolve<ScreenFactory>(), c.Resolve<LobbyService>(), c.Resolve<PaymentService>(), c.Resolve<RequestFacade>(), c.Resolve<GameSession>(), c.Resolve<ISocialService>())).ReusedWithin(ReuseScope.None);

            _factoryContainer.Register(c => new MysteryGiftSubStage(c.Resolve<ScreenFactory>(), c.Resolve<RequestFacade>(), c.Resolve<GameSession>(),
                                                                    c.Resolve<BonusService>())).ReusedWithin(ReuseScope.None);

            _factoryContainer.Register(c => new BuyMachineSubStage(c.Resolve<ApplicationEventsAggregator>(), 
                c.Resolve<ScreenFactory>(), c.Resolve<LobbyService>(), c.Resolve<PaymentService>(),
                c.Resolve<RequestFacade>(), c.Resolve<PluginFactory>(), c.Resolve<GameSession>(), c.Resolve<TotalRewardController>(), c.Resolve<ISocialService>())).ReusedWithin(ReuseScope.None);

            _factoryContainer.Register(c => new PayToReplaySubStage(c.Resolve<ApplicationEventsAggregator>(),
                c.Resolve<ScreenFactory>(), c.Resolve<LobbyService>(), c.Resolve<PaymentService>(),
                c.Resolve<RequestFacade>(), c.Resolve<GameSession>(), c.Resolve<ISocialService>())).ReusedWithin(ReuseScope.None);

            // This sub-stage resolves the concrete EventAggregator from the container rather than
            // taking the _eventAggregator field.
            _factoryContainer.Register(c => new SettingsSubStage(c.Resolve<UserSettings>(), c.Resolve<GameSession>(),
                                                                        c.Resolve<EventAggregator>(),
                                                                        c.Resolve<AccountRestorationManager>(),
                                                                        c.Resolve<ScreenFactory>(), c.Resolve<RequestFacade>(), c.Resolve<FeaturesChecker.FeaturesChecker>())).ReusedWithin(ReuseScope.None);

            _factoryContainer.Register(c => new DailyBonusSubStage(c.Resolve<GameSession>(), c.Resolve<UserSettings>(), c.Resolve<LobbyService>(), c.Resolve<ScreenFactory>(),
                                                              c.Resolve<RequestFacade>(), c.Resolve<ISocialService>(), c.Resolve<AuthenticationFlowFacade>(), c.Resolve<FeaturesChecker.FeaturesChecker>())).ReusedWithin(ReuseScope.None);

            _factoryContainer.Register(c => new SuperBonusSubStage(c.Resolve<ScreenFactory>(), c.Resolve<RequestFacade>(), c.Resolve<PaymentService>(), c.Resolve<BonusService>(),
                                                                   c.Resolve<LobbyService>(), c.Resolve<FeaturesChecker.FeaturesChecker>(), c.Resolve<TotalRewardController>(),
                                                                   c.Resolve<GameSession>(), c.Resolve<ILoadingOverlayManager>())).ReusedWithin(ReuseScope.None);

            // ComponentManager is read from Static.Game each time the stage is resolved, not
            // captured once at registration.
            _factoryContainer.Register(c => new PreLobbyStage(c.Resolve<GoldenRoomManager>(), c.Resolve<DeviceSpaceController>(), c.Resolve<AuthenticationFlowFacade>(),
                                                              c.Resolve<IApplicationMarketplace>(), c.Resolve<RequestFacade>(), c.Resolve<ScreenFactory>(), Static.Game.ComponentManager,
                                                              c.Resolve<DynamicConfig>(), c.Resolve<UserSettings>(), c.Resolve<ILateInitializer>(),
                                                              c.Resolve<GiftManager>(), c.Resolve<PersonalOffersTriggersScheduler>(), c.Resolve<PersonalOffersService>(), c.Resolve<GlobalClientSettings>())).ReusedWithin(ReuseScope.None);

            _factoryContainer.Register(c => new LobbyPreloader(c.Resolve<TotalRewardController>(), c.Resolve<GameSession>(), c.Resolve<UserSettings>(),
                                                               c.Resolve<LobbyService>(), c.Resolve<BonusService>(), c.Resolve<RequestFacade>(), c.Resolve<ScreenFactory>(),
                                                               c.Resolve<SpecialAssetsSwitcher>(), c.Resolve<IMachineManager>(), c.Resolve<ISpecialAssetsManager>(), c.Resolve<ContestsManager>(), 
                                                               c.Resolve<InAppManager>(), c.Resolve<FeaturesChecker.FeaturesChecker>(), c.Resolve<LoadingOverlayManager>(),
                                                               c.Resolve<PluginsManager>(), c.Resolve<MGAPBonus>())).ReusedWithin(ReuseScope.None);

            // LobbyStage receives StageFactory through c.Resolve rather than this. A StageFactory
            // registration therefore has to be reachable from the child container for this lambda
            // to succeed. The same holds for PluginStage, SlotStage and the three top panel
            // controllers.
            _factoryContainer.Register(c => new LobbyStage(c.Resolve<TotalRewardController>(), c.Resolve<GoldenRoomManager>(),
                                                           c.Resolve<NavigationStackService>(), c.Resolve<SocialNetworkRewardController>(), c.Resolve<ApplicationEventsAggregator>(), 
                                                           c.Resolve<AuthenticationFlowFacade>(), c.Resolve<BonusServiceFacade>(), c.Resolve<LobbyService>(), c.Resolve<StageFactory>(),
                                                           _game.ComponentManager, c.Resolve<ScreenFactory>(), c.Resolve<CacheManager>(), c.Resolve<IUriResolver>(), c.Resolve<IMachineManager>(), c.Resolve<ISpecialAssetsManager>(),
                                                           c.Resolve<InAppMessageHandler>(), c.Resolve<RequestFacade>(), c.Resolve<PluginsManager>(), c.Resolve<SlotGameFactory>(), c.Resolve<GiftManager>(),
                                                           c.Resolve<IEventAggregator>(), c.Resolve<GameSession>(), c.Resolve<SocialSharingService>(), c.Resolve<LeaderboardManager>(),
                                                           c.Resolve<UserSettings>(), c.Resolve<IApplicationMarketplace>(), c.Resolve<ILateInitializer>(), c.Resolve<TutorialManager>(),
                                                           c.Resolve<InAppManager>(), c.Resolve<PersonalOffersService>(), c.Resolve<PersonalOffersTriggersScheduler>(), c.Resolve<FeaturesChecker.FeaturesChecker>(),
                                                           c.Resolve<PaymentService>(), c.Resolve<StageManager>(), c.Resolve<CompatibilityManager>(), c.Resolve<BonusService>(), c.Resolve<MGAPBonus>(),
                                                           c.Resolve<SuperBonus>(), c.Resolve<ISocialService>())
                                                          ).ReusedWithin(ReuseScope.None);
            // PluginStage takes the _eventAggregator and _commonContentManager fields directly,
            // mixed in with resolved services, and reads ComponentManager from Static.Game at
            // resolve time.
            _factoryContainer.Register(c => new PluginStage(c.Resolve<TotalRewardController>(), c.Resolve<GoldenRoomManager>(), c.Resolve<SocialNetworkRewardController>(), c.Resolve<StageFactory>(),
                                                            Static.Game.ComponentManager, c.Resolve<ScreenFactory>(), c.Resolve<PluginFactory>(), c.Resolve<IMachineManager>(), c.Resolve<GameSession>(),
                                                            c.Resolve<LobbyService>(), c.Resolve<NavigationStackService>(), _eventAggregator, c.Resolve<PluginsManager>(), c.Resolve<SocialSharingService>(),
                                                            _commonContentManager, c.Resolve<AuthenticationFlowFacade>(), c.Resolve<SendGiftController>(), c.Resolve<RequestFacade>(),
                                                            c.Resolve<IApplicationMarketplace>(), c.Resolve<UserSettings>(), c.Resolve<SoundManager>(), c.Resolve<ApplicationEventsAggregator>(), c.Resolve<IDeviceInfo>(),
                                                            c.Resolve<StageManager>(), c.Resolve<FeaturesChecker.FeaturesChecker>(), c.Resolve<BonusService>(), c.Resolve<MGAPBonus>(),
                                                            c.Resolve<ISocialService>())
                                                           ).ReusedWithin(ReuseScope.None);

            // SlotStage is the only registration with ReuseScope.Hierarchy. The first Resolve
            // builds it, and later calls to SlotStage() return that same instance within this
            // container and its children. Any state it holds persists across calls.
            _factoryContainer.Register(c => new SlotStage(c.Resolve<TotalRewardController>(), c.Resolve<GoldenRoomManager>(), c.Resolve<SocialNetworkRewardController>(), 
                                                          c.Resolve<StageFactory>(), c.Resolve<StageManager>(), Static.Game.ComponentManager, c.Resolve<ScreenFactory>(), 
                                                          c.Resolve<AuthenticationFlowFacade>(), c.Resolve<SocialSharingService>(), c.Resolve<PluginsManager>(), c.Resolve<SlotGameFactory>(),
                                                          c.Resolve<IMachineManager>(), c.Resolve<IApplicationMarketplace>(), c.Resolve<UserSettings>(), c.Resolve<NavigationStackService>(), _eventAggregator, 
                                                          c.Resolve<GameSession>(), c.Resolve<LobbyService>(), c.Resolve<RequestFacade>(), c.Resolve<ApplicationEventsAggregator>(), 
                                                          _commonContentManager, c.Resolve<FeaturesChecker.FeaturesChecker>(), c.Resolve<BonusService>(), c.Resolve<MGAPBonus>(), c.Resolve<ISocialService>())).ReusedWithin(ReuseScope.Hierarchy);

            // The view comes from ScreenFactory.BottomPanel() at resolve time. The lobby stage
            // itself is attached afterwards by the BottomPanelController method.
            _factoryContainer.Register<LobbyStage.BottomPanelController>(c => new LobbyStage.BottomPanelController(c.Resolve<ScreenFactory>().BottomPanel())).ReusedWithin(ReuseScope.None);
            _factoryContainer.Register<BeSocialController>(c => new BeSocialController(c.Resolve<GameSession>(), c.Resolve<ScreenFactory>())).ReusedWithin(ReuseScope.None);
            _factoryContainer.Register(c => new PluginPreloader(c.Resolve<TotalRewardController>(), c.Resolve<GameSession>(), c.Resolve<BonusService>(),
                                       c.Resolve<LobbyService>(), c.Resolve<RequestFacade>(), c.Resolve<IMachineManager>(),
                                       c.Resolve<FeaturesChecker.FeaturesChecker>(), c.Resolve<ContestsManager>(), c.Resolve<PluginsManager>())).ReusedWithin(ReuseScope.None);
            // LobbyContestsController gets the _game object itself, not only its ComponentManager.
            _factoryContainer.Register<LobbyContestsController>(c => new LobbyContestsController(c.Resolve<FeaturesChecker.FeaturesChecker>(), c.Resolve<ContestsManager>(), c.Resolve<GameSession>(), 
                                                                c.Resolve<ScreenFactory>(), c.Resolve<PluginsManager>(), c.Resolve<UserSettings>(), c.Resolve<IDeviceInfo>(), _game)).ReusedWithin(ReuseScope.None);
            _factoryContainer.Register(c => new LobbyBonusController(c.Resolve<StageManager>(), c.Resolve<ScreenFactory>(), 
                c.Resolve<LobbyService>(), c.Resolve<BonusService>(), c.Resolve<RequestFacade>(), c.Resolve<GameSession>(), c.Resolve<ApplicationEventsAggregator>(),
                c.Resolve<ISocialService>(), c.Resolve<SuperBonus>())).ReusedWithin(ReuseScope.None);
            // ScreenFactory is resolved twice: once as a dependency, and once to obtain the game
            // icon factory from it.
            _factoryContainer.Register(c => new PluginContestsController(c.Resolve<FeaturesChecker.FeaturesChecker>(), c.Resolve<ContestsManager>(), c.Resolve<ScreenFactory>(), 
                c.Resolve<GameSession>(), c.Resolve<ISocialService>(), c.Resolve<ScreenFactory>().GetGameIconFactory(), 
                c.Resolve<PluginsManager>(), c.Resolve<IKeyValueStorage>(), c.Resolve<IDeviceInfo>(), 
                c.Resolve<UserAvatarLoader>())).ReusedWithin(ReuseScope.None);

            // Registered under the ILobbyTopPanelController interface, so
            // Resolve<ILobbyTopPanelController> builds a LobbyStage.TopPanelController. The top
            // panel view is taken from ScreenFactory.TopPanel() and ComponentManager from _game,
            // both at resolve time.
            _factoryContainer.Register<ILobbyTopPanelController>(c => new LobbyStage.TopPanelController(c.Resolve<TotalRewardController>(), 
                                                                                                        c.Resolve<FeaturesChecker.FeaturesChecker>	(),
                                                                                                        c.Resolve<ScreenFactory>().TopPanel(), c.Resolve<GameSession>(), c.Resolve<UserSettings>(),
                                                                                                        c.Resolve<ScreenFactory>(), c.Resolve<IDeviceInfo>(), c.Resolve<IApplicationMarketplace>(),
                                                                                                        _eventAggregator, c.Resolve<LobbyService>(), c.Resolve<RequestFacade>(), 
                                                                                                        c.Resolve<PaymentPagesManager>(), c.Resolve<TutorialManager>(), c.Resolve<CoinsAnimator>(),
                                                                                                        c.Resolve<ApplicationEventsAggregator>(), c.Resolve<PersonalOffersService>(), 
                                                                                                        c.Resolve<StageFactory>(), c.Resolve<CompatibilityManager>(), 
                                                                                                        c.Resolve<PaymentService>(), _game.ComponentManager)).ReusedWithin(ReuseScope.None);

            // Takes the same dependencies as the lobby top panel controller except
            // ComponentManager, and is registered under its concrete nested type.
            _factoryContainer.Register<PluginStage.TopPanelController>(c => new PluginStage.TopPanelController(c.Resolve<TotalRewardController>(), c.Resolve<FeaturesChecker.FeaturesChecker>(),
                                                                                                                c.Resolve<ScreenFactory>().TopPanel(), c.Resolve<GameSession>(), c.Resolve<UserSettings>(),
                                                                                                                c.Resolve<ScreenFactory>(), c.Resolve<IDeviceInfo>(), c.Resolve<IApplicationMarketplace>(),
                                                                                                                _eventAggregator, c.Resolve<LobbyService>(), c.Resolve<RequestFacade>(),
                                                                                                                c.Resolve<PaymentPagesManager>(), c.Resolve<TutorialManager>(), c.Resolve<CoinsAnimator>(),
                                                                                                                c.Resolve<ApplicationEventsAggregator>(), c.Resolve<PersonalOffersService>(), 
                                                                                                                c.Resolve<StageFactory>(), c.Resolve<CompatibilityManager>(),
                                                                                                                c.Resolve<PaymentService>())).ReusedWithin(ReuseScope.None);

            // Takes Static.Game.ComponentManager before _eventAggregator, and CoinsAnimator before
            // TutorialManager. Its argument order therefore differs from the other two top panel
            // controllers.
            _factoryContainer.Register<SlotStage.TopPanelController>(c => new SlotStage.TopPanelController(c.Resolve<TotalRewardController>(), c.Resolve<FeaturesChecker.FeaturesChecker>(),
                                                                                                            c.Resolve<ScreenFactory>().TopPanel(), c.Resolve<GameSession>(),
                                                                                                            c.Resolve<UserSettings>(), c.Resolve<ScreenFactory>(),
                                                                                                            c.Resolve<IDeviceInfo>(), c.Resolve<IApplicationMarketplace>(),
                                                                                                            Static.Game.ComponentManager, _eventAggregator, c.Resolve<LobbyService>(),
                                                                                                            c.Resolve<RequestFacade>(), c.Resolve<PaymentPagesManager>(),
                                                                                                            c.Resolve<CoinsAnimator>(),
                                                                                                            c.Resolve<TutorialManager>(), c.Resolve<ApplicationEventsAggregator>(),
                                                                                                            c.Resolve<PersonalOffersService>(), c.Resolve<StageFactory>(),
                                                                                                            c.Resolve<CompatibilityManager>(), c.Resolve<PaymentService>())).ReusedWithin(ReuseScope.None);

            // Static.OverlayManager is read at resolve time rather than resolved from the
            // container.
            _factoryContainer.Register(c => new MGAPSubStage(c.Resolve<StageManager>(), c.Resolve<ScreenFactory>(), c.Resolve<LobbyService>(), c.Resolve<GameSession>(), c.Resolve<RequestFacade>(), Static.OverlayManager)).ReusedWithin(ReuseScope.None);
        }

        /// <summary>
        /// Settable from outside. No method of this class reads it; the registrations obtain
        /// StageManager by resolving it from the container instead.
        /// </summary>
        public StageManager StageManager { get; set; }

        /// <summary>
        /// Each call returns a new PreLobbyStage. Funq throws here if any of its dependencies
        /// cannot be resolved.
        /// </summary>
        public PreLobbyStage PreLobbyStage()
        {
            return _factoryContainer.Resolve<PreLobbyStage>();
        }

        /// <summary>
        /// Each call builds a new LobbyStage and resolves its whole dependency list at that moment,
        /// so a missing registration for any of them fails this call.
        /// </summary>
        public LobbyStage LobbyStage()
        {
            return _factoryContainer.Resolve<LobbyStage>();
        }

        /// <summary>
        /// Repeated calls return the same instance because of ReuseScope.Hierarchy, unlike the
        /// other stage methods.
        /// </summary>
        public SlotStage SlotStage()
        {
            return _factoryContainer.Resolve<SlotStage>();
        }

        public DailyBonusSubStage DailyBonusSubStage()
        {
            return _factoryContainer.Resolve<DailyBonusSubStage>();
        }

        public SuperBonusSubStage SuperBonusSubStage()
        {
            return _factoryContainer.Resolve<SuperBonusSubStage>();
        }

        public FriendsSubStage FriendsSubStage()
        {
            return _factoryContainer.Resolve<FriendsSubStage>();
        }

        public LobbyPreloader LobbyPreloader()
        {
            return _factoryContainer.Resolve<LobbyPreloader>();
        }

        public PayToReplaySubStage PayToReplaySubStage()
        {
            return _factoryContainer.Resolve<PayToReplaySubStage>();
        }

        public MysteryGiftSubStage MysteryGiftSubStage()
        {
            return _factoryContainer.Resolve<MysteryGiftSubStage>();
        }

        public MGAPSubStage MGAPSubStage()
        {
            return _factoryContainer.Resolve<MGAPSubStage>();
        }

        public GiftSubStage GiftSubStage()
        {
            return _factoryContainer.Resolve<GiftSubStage>();
        }

        public PersonalOfferSubStage PersonalOfferSubStage()
        {
            return _factoryContainer.Resolve<PersonalOfferSubStage>();
        }
        
        public SettingsSubStage SettingsSubStage()
        {
            return _factoryContainer.Resolve<SettingsSubStage>();
        }

        /// <summary>
        /// Resolves a fresh sub-stage, then sets TransactionSource on it. The value varies per call
        /// and is not a container dependency.
        /// </summary>
        public BuyCoinsSubStage BuyCoinsSubStage(TransactionSource transactionSource)
        {
            var buyCoinsSubStage = _factoryContainer.Resolve<BuyCoinsSubStage>();
            // The instance is new for each call, so setting the property here affects only the
            // caller's sub-stage.
            buyCoinsSubStage.TransactionSource = transactionSource;
            return buyCoinsSubStage;
        }

        public BuyDoubleXpSubStage BuyDoubleXpSubStage()
        {
            return _factoryContainer.Resolve<BuyDoubleXpSubStage>();
        }

        /// <summary>
        /// The game sub-type id is applied to the new instance after construction. For example,
        /// BuyMachineSubStage(7) resolves a new sub-stage and calls SetGameSubTypeId(7) before
        /// returning it.
        /// </summary>
        public BuyMachineSubStage BuyMachineSubStage(int gameSubTypeId)
        {
            var buyMachineSubStage = _factoryContainer.Resolve<BuyMachineSubStage>();
            buyMachineSubStage.SetGameSubTypeId(gameSubTypeId);
            return buyMachineSubStage;
        }
        
        public PluginStage PluginStage()
        {
            return _factoryContainer.Resolve<PluginStage>();
        }

        /// <summary>
        /// Virtual, so a derived factory can supply a different lobby top panel controller. The
        /// resolved controller is bound to the lobby stage first and only then added as a listener,
        /// so it already has its view when it is subscribed.
        /// </summary>
        public virtual ILobbyTopPanelController LobbyTopPanelController(LobbyStage lobbyStage)
        {
            var r = _factoryContainer.Resolve<ILobbyTopPanelController>();
            r.AttachView(lobbyStage);
            // The factory keeps no reference to the controller, so each call adds one more
            // listener.
            _eventAggregator.AddListener(r);
            return r;
        }

        /// <summary>
        /// Follows the lobby version but calls Attach rather than AttachView, and is not virtual.
        /// </summary>
        public PluginStage.TopPanelController PluginTopPanelController(PluginStage pluginStage)
        {
            var r = _factoryContainer.Resolve<PluginStage.TopPanelController>();
            r.Attach(pluginStage);
            _eventAggregator.AddListener(r);
            return r;
        }

        /// <summary>
        /// Each call builds a new controller even though SlotStage itself is shared. Calling this
        /// twice for the same stage subscribes two controllers.
        /// </summary>
        public SlotStage.TopPanelController SlotTopPanelController(SlotStage slotStage)
        {
            var r = _factoryContainer.Resolve<SlotStage.TopPanelController>();
            r.Attach(slotStage);
            _eventAggregator.AddListener(r);
            return r;
        }

        /// <summary>
        /// Binds the new controller to the given game sub-type and view context. It is not
        /// subscribed to the event aggregator.
        /// </summary>
        public PluginContestsController PluginContestController(GameSubType gameInfo, IViewContext viewContext)
        {
            var r = _factoryContainer.Resolve<PluginContestsController>();
            r.AttachView(gameInfo, viewContext);
            return r;
        }

        /// <summary>
        /// Attaches the lobby screen and returns without any listener registration.
        /// </summary>
        public LobbyContestsController LobbyContestsController(ILobbyScreen lobbyScreen)
        {
            var r = _factoryContainer.Resolve<LobbyContestsController>();
            r.Attach(lobbyScreen);
            return r;
        }

        /// <summary>
        /// Init receives the lobby's CancellationToken along with the bottom panel and lobby
        /// screen. All three come from the caller because none of them is a container registration.
        /// </summary>
        public LobbyBonusController LobbyBonusController(IBottomPanel bottomPanel, ILobbyScreen lobbyScreen, CancellationToken lobbyCancellationToken)
        {
            var r = _factoryContainer.Resolve<LobbyBonusController>();
            r.Init(bottomPanel, lobbyScreen, lobbyCancellationToken);
            return r;
        }

        /// <summary>
        /// Returns the new PluginPreloader typed as its base PreloaderBase.
        /// </summary>
        public PreloaderBase PluginPreloader()
        {
            return _factoryContainer.Resolve<PluginPreloader>();
        }

		/// <summary>
		/// Resolves a controller whose view was already taken from ScreenFactory.BottomPanel(),
		/// then attaches the lobby stage. It is not subscribed to events.
		/// </summary>
		public LobbyStage.BottomPanelController BottomPanelController(LobbyStage lobbyStage)
		{
			var r = _factoryContainer.Resolve<LobbyStage.BottomPanelController>();
			r.Attach(lobbyStage);
			return r;
		}

        /// <summary>
        /// Virtual, so a derived factory can return a different BeSocialController. The base
        /// version returns a new one per call.
        /// </summary>
        public virtual BeSocialController BeSocialController()
        {
            return _factoryContainer.Resolve<BeSocialController>();
        }

        /// <summary>
        /// An iterator: nothing is resolved until enumeration starts. Each enumeration builds new
        /// transition objects in this order: slots-to-lobby first, then the anywhere-to-anywhere
        /// transition.
        /// </summary>
        public IEnumerable<TransitionBase> GetStageTransitions()
        {
            // ApplicationEventsAggregator is resolved when this element is reached. A failing
            // resolve therefore throws during enumeration, not at the call to GetStageTransitions.
            yield return new FromSlotsToLobbyTransition(_factoryContainer.Resolve<ApplicationEventsAggregator>());
            // DeeplinkController is resolved only if enumeration continues past the first
            // transition.
            yield return new FromAnywhereToAnywhereExceptPrelobbyTransition(_factoryContainer.Resolve<DeeplinkController>());
        }
    }
}
