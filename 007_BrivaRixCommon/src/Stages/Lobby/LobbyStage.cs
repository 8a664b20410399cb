using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Bonuses;
using BrivaRix.Common.EventStreaming;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.Gifts;
using BrivaRix.Common.Managers.InApp;
using BrivaRix.Common.Managers.Leaderboard;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Managers.SocialSharing;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Managers.Tutorial;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Stages.Lobby.InApp;
using BrivaRix.Common.Stages.Panels;
using BrivaRix.Common.Stages.Plugin;
using Evtero;
using Evtero.Content;
using NLog;
using Plugin.Common;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Cache;
using Slots.Common.Content;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Contests;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Machines;
using Slots.Common.Navigation;
using Slots.Common.Network;
using Slots.Common.Payments;
using Slots.Common.Utils;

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
        private const string SCROLL_PROPERTY_KEY = "SCROLL";
        private readonly LobbyService _lobbyService;
        private readonly BonusService _bonusService;
        private readonly ITotalRewardController _totalRewardController;
        private readonly IGoldenRoomManager _goldenRoomManager;
        private readonly INavigationStackService _navigationStackService;
        private readonly ISocialNetworkRewardController _socialNetworkRewardController;
        private readonly ApplicationEventsAggregator _applicationEventsAggregator;
        private readonly BonusServiceFacade _bonusServiceFacade;
        private readonly IComponentManager _componentManager;
        private BrivaRix.Common.Screens.IBottomPanel _bottomPanel;
        private readonly CacheManager _streamManager;
        private readonly IUriResolver _uriResolver;
        private readonly InAppMessageHandler _inAppMessageHandler;
        private readonly IGiftManager _giftManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameSession _gameSession;
        private readonly LeaderboardManager _leaderboardManager;
        private UserSettings _userSettings;
        private readonly ILateInitializer _lateInitializer;
        private readonly TutorialManager _tutorialManager;
        protected IInAppManager _inAppManager;
        private readonly PersonalOffersService _personalOffersService;
        private readonly PersonalOffersTriggersScheduler _personalOffersTriggersScheduler;
        private readonly IFeaturesChecker _featuresChecker;
        private readonly PaymentService _paymentService;
        private readonly StageManager _stageManager;
        private readonly CompatibilityManager _compatibilityManager;
        private ILobbyScreen _lobbyScreen;
        private HttpContentManager _featuredMachineContentManager;
        private ILobbyTopPanelController _topPanelController;
        private LobbyContestsController _contestsController;
        private BottomPanelController _bottomPanelController;
        private LobbyBonusController _lobbyBonusController;
        private bool _machineManagementEnabled;
        private bool _backToLobbyForMachineManager = false;
        private bool _collectSuperBonusIsInProcess = false;
        private ISpecialAssetsManager _specialAssetsManager;
        private MarketingArea _marketingArea = null;
        private IBonus _mgap;
        private IBonus _superBonus;
        private ISocialService _socialService;

        public LobbyStage(
            ITotalRewardController totalRewardController,
            IGoldenRoomManager goldenRoomManager,
            INavigationStackService navigationStackService,
            ISocialNetworkRewardController socialNetworkRewardController,
            ApplicationEventsAggregator applicationEventsAggregator,
            AuthenticationFlowFacade authenticationFlowFacade,
            BonusServiceFacade bonusServiceFacade,
            LobbyService serviceFactory,
            IStageFactory stageFactory,
            IComponentManager componentManager,
            IScreenFactory screenFactory,
            CacheManager streamManager,
            IUriResolver uriResolver,
            IMachineManager machineManager,
            ISpecialAssetsManager specialAssetsManager,
            InAppMessageHandler inAppMessageHandler,
            RequestFacade requestFacade,
            IPluginsManager pluginsManager,
            IPluginFactory pluginsFactory,
            IGiftManager giftManager,
            IEventAggregator eventAggregator,
            IGameSession gameSession,
            ISocialSharingService socialSharingService,
            LeaderboardManager leaderboardManager,
            UserSettings userSettings,
            IApplicationMarketplace applicationMarketplace,
            ILateInitializer lateInitializer,
            TutorialManager tutorialManager,
            IInAppManager inAppManager,
            PersonalOffersService personalOffersService,
            PersonalOffersTriggersScheduler personalOffersTriggersScheduler,
            IFeaturesChecker featuresChecker,
            PaymentService paymentService,
            StageManager stageManager,
            CompatibilityManager compatibilityManager,
            BonusService bonusService,
            IBonus mgap,
            IBonus superBonus,
            ISocialService socialService) : base(
            stageFactory,
            screenFactory,
            authenticationFlowFacade,
            socialSharingService,
            pluginsManager,
            pluginsFactory,
            machineManager,
            applicationMarketplace,
            requestFacade)
        {
            _totalRewardController = totalRewardController;
            _goldenRoomManager = goldenRoomManager;
            _navigationStackService = navigationStackService;
            _socialNetworkRewardController = socialNetworkRewardController;
            _lobbyService = serviceFactory;
            _applicationEventsAggregator = applicationEventsAggregator;
            _bonusServiceFacade = bonusServiceFacade;
            _componentManager = componentManager;
            _streamManager = streamManager;
            _uriResolver = uriResolver;
            _inAppMessageHandler = inAppMessageHandler;
            _giftManager = giftManager;
            _eventAggregator = eventAggregator;
            _gameSession = gameSession;
            _leaderboardManager = leaderboardManager;
            _userSettings = userSettings;
            _lateInitializer = lateInitializer;
            _tutorialManager = tutorialManager;
            _inAppManager = inAppManager;
            _personalOffersService = personalOffersService;
            _personalOffersTriggersScheduler = personalOffersTriggersScheduler;
            _featuresChecker = featuresChecker;
            _paymentService = paymentService;
            _stageManager = stageManager;
            _compatibilityManager = compatibilityManager;
            _bonusService = bonusService;
            _specialAssetsManager = specialAssetsManager;
            _mgap = mgap;
            _superBonus = superBonus;
            _socialService = socialService;
        }

        public override ReloginTarget ReloginTarget
        {
            get { return ReloginTarget.Lobby; }
        }

        private bool _isStageAlive = true;
        public bool IsStageAlive
        {
            get
            {
                return _isStageAlive;
            }
        }

        public override void Update(GameTime time)
        {
            try
            {
                _leaderboardManager.Update(time);
                _contestsController.Update(time);
                _bottomPanelController.Update(time);
                _lobbyScreen.Update(time);
                _topPanelController.Update(time);
            }
            catch (NullReferenceException ex)
            {
                var message = "LobbyStage Update(GameTime time) ";
                if (_giftManager == null)
                {
                    message += "_giftManager == null; ";
                }
                if (_leaderboardManager == null)
                {
                    message += "_leaderboardManager == null; ";
                }
                if (_contestsController == null)
                {
                    message += "_contestsController == null; ";
                }
                if (_bottomPanelController == null)
                {
                    message += "_bottomPanelController == null; ";
                }
                if (_lobbyScreen == null)
                {
                    message += "_lobbyScreen == null; ";
                }
                if (_topPanelController == null)
                {
                    message += "_topPanelController == null; ";
                }

                throw new AnalyticException(message);
            }
            base.Update(time);
        }

        public async void ReloadGames()
        {
            await ReloadGamesInfo();
        }
        public override IViewContext Screen
        {
            get { return _lobbyScreen; }
        }

        protected override void OnUnload()
        {
            _isStageAlive = false;

            Properties[SCROLL_PROPERTY_KEY] = _lobbyScreen.ScrollOffset;
            _navigationStackService.UnregisterView(_lobbyScreen);
            _eventAggregator.RemoveListener(this);
            _socialSharingService.ShareSucceeded -= SocialSharingServiceOnShareSucceeded;
            _bottomPanel.SnConnectClick -= BottomPanelOnSnConnectClick;
            _bottomPanel.OpenFriendsClick -= OpenFriendsClick;
            _bottomPanel.GiftsClick -= ShowGiftStage;
            _bottomPanel.PlaySuperBonusClick -= PlaySuperBonus;
            _totalRewardController.StatusUpdate -= TotalRewardControllerOnStatusUpdate;
            _lobbyBonusController.Deinit();
            _topPanelController.Unload();
            _contestsController.Dispose();
            _inAppMessageHandler.OpenPaymentPage -= InAppMessageHandlerOnOpenPP;
            _inAppMessageHandler.OpenInApp -= InAppMessageHandlerOnOpenInApp;
            _inAppMessageHandler.GiveCoupon -= CollectCoupon;
            _inAppMessageHandler.GetEmailPermission -= RequestSocialNetworkPermissions;

            _componentManager.Remove(_lobbyScreen.SceneObject);
            _lobbyScreen.Dispose();
            _lobbyScreen = null;
            _bottomPanelController.Unload();

            Static.ResourceManager.GetLobbyContentManager().UnLoad();

            if (_featuredMachineContentManager != null)
            {
                _featuredMachineContentManager.Dispose();
                _featuredMachineContentManager = null;
            }

            if (_marketingArea != null)
            {
                _marketingArea.Dispose();
                _marketingArea = null;
            }
        }

        public override void Resume()
        {
            base.Resume();
            if (ReloginInProgress)
            {
                return;
            }
            _lobbyBonusController.ReloadBonus();
            ReloadGames();
            _contestsController.ForceUpdate();
            UpdateInapps(null);
        }

        internal void GoToFreeSpinMode()
        {
            _topPanelController.IsPanelVisible = false;
            _bottomPanelController.IsPanelVisible = false;
            ExitFromGoldenRoom(false);
            if (_marketingArea != null)
            {
                _marketingArea.Dispose();
                _marketingArea = null;
            }
            _lobbyScreen.Init(string.Empty, LobbyMode.FreeSpin);
            _contestsController.ForceUpdate();
            TryInitFeaturedMachine();
            _lobbyScreen.GoToFreeSpinsState();
        }

        protected override void OnLoad()
        {
            _lobbyScreen = _screenFactory.LobbyScreen();

            InitLobbyScreen();

            _contestsController = this.StageFactory.LobbyContestsController(_lobbyScreen);
            _contestsController.PlayNewContest += ContestsControllerOnPlayNewContest;
            _contestsController.ShareWin += ContestsControllerOnShareWin;
            _lobbyScreen.ClearContests();
            _contestsController.ForceUpdate();

            _bottomPanel = _screenFactory.BottomPanel();
            _bottomPanel.SnConnectClick += BottomPanelOnSnConnectClick;
            _bottomPanel.OpenFriendsClick += OpenFriendsClick;
            _bottomPanel.GiftsClick += ShowGiftStage;
            _bottomPanel.PlaySuperBonusClick += PlaySuperBonus;

            _navigationStackService.RegisterView(_lobbyScreen);

            _lobbyBonusController = this.StageFactory.LobbyBonusController(_bottomPanel, _lobbyScreen, CancellationToken);
            switch (Parameters.ScrollLocation)
            {
                case LobbyScrollLocation.Previous:
                    _lobbyScreen.ScrollOffset = Properties.GetWithDefault(SCROLL_PROPERTY_KEY, 0.0f);
                    break;

                case LobbyScrollLocation.Contests:
                    _lobbyScreen.ScrollToContests(false);
                    break;

                default:
                    throw new InvalidOperationException();
            }

            _lobbyScreen.GameClicked += ActionRun;
            _lobbyScreen.GameLongTap += OnGameLongTap;
            _lobbyScreen.GoldenRoomClicked += OnGoldenRoomClicked;
            _lobbyScreen.OnBackRequested += OnBackRequested;
            _socialSharingService.ShareSucceeded += SocialSharingServiceOnShareSucceeded;

            Analytics.Instance.ScreenShown("Lobby");
            _topPanelController = this.StageFactory.LobbyTopPanelController(this);
            _totalRewardController.StatusUpdate += TotalRewardControllerOnStatusUpdate;
            TotalRewardControllerOnStatusUpdate(_totalRewardController.CurrentStatus);

            _bottomPanelController = this.StageFactory.BottomPanelController(this);

            _inAppMessageHandler.OpenPaymentPage += InAppMessageHandlerOnOpenPP;
            _inAppMessageHandler.OpenInApp += InAppMessageHandlerOnOpenInApp;
            _inAppMessageHandler.GiveCoupon += CollectCoupon;
            _inAppMessageHandler.GetEmailPermission += RequestSocialNetworkPermissions;
            _eventAggregator.AddListener(this);

            _machineManagementEnabled =
                _featuresChecker.IsEnabled(FeatureType.MachineManagement);

            if (Parameters.IsGoldenRoom)
            {
                EnterGoldenRoom(false);
            }
        }

        public void Handle(CollectMGAPEvent message)
        {
            CollectMachineGiftedAppPlay();
        }
        public async void Handle(CollectSBRRespinEvent message)
        {
            await PlaySuperBonus();
        }

        private void ContestsControllerOnPlayNewContest()
        {
            if (_lobbyScreen != null)
            {
                _lobbyScreen.ScrollToContests(true);
            }
        }

        private void TotalRewardControllerOnStatusUpdate(TotalRewardStatusType? totalRewardStatusType)
        {
            _topPanelController.ChangeTrsStatusIcon(totalRewardStatusType);
        }

        private bool OnBackRequested()
        {
            if (_lobbyScreen.IsInGoldenRoom)
            {
                _lobbyScreen.ExitFromGoldenRoom(true);
                _topPanelController.ShowTrButton();
                return true;
            }
            return false;
        }

        private async void ContestsControllerOnShareWin(int gameSubTypeId)
        {
            await TryShare(new ContestWinSharing(_pluginsFactory.GetSlotName(gameSubTypeId), gameSubTypeId));
        }
        private void SocialSharingServiceOnShareSucceeded(SharingBase sharingBase)
        {
            _topPanelController.ShowToast(sharingBase.Title, "shared successfully", null);
        }

        protected virtual void ShowLobby()
        {
            // Add to cc to show
            _componentManager.Add(_lobbyScreen.SceneObject);
            _bottomPanelController.IsPanelVisible = true;
            _topPanelController.IsPanelVisible = true;
        }

        private void InAppMessageHandlerOnOpenPP()
        {
            if (_marketingArea != null && _marketingArea.CurrencyInfo != null && _marketingArea.CurrencyInfo is CoinsCurrencyInfo)
            {
                try
                {
                    BuyCoins(_marketingArea.CurrencyInfo as CoinsCurrencyInfo);
                    EventStream.PostEvent(new BrivaRixEventInfo(BrivaRixEventNames.IN_APP_USER_ACTION).info(_marketingArea.Message.ToString()));
                }
                catch (Exception ex)
                {
                    LogManager.GetCurrentClassLogger().ErrorException("Can't update marketing area", ex);
                }
            }
            else
            {
                _topPanelController.BuyCoins(TransactionSource.Store);
            }
        }

        private void InAppMessageHandlerOnOpenInApp()
        {
            UpdateInapps(null);
        }
        private async void BottomPanelOnSnConnectClick()
        {
            await _authenticationFlowFacade.ModalLogin();
        }

        protected virtual async Task PlaySuperBonus()
        {
            if (_collectSuperBonusIsInProcess)
            {
                return;
            }
            await CollectSuperBonus();
        }
        private void ShowPendingRichMessage()
        {
            (_eventAggregator as IEventPublisher).SendMessage<InboxShowPendingRichEvent>(null);
        }

        private void OnGameLongTap(int gameSubTypeId, GameIconLocation gameIconLocation)
        {
            ActionRemove(gameSubTypeId);
        }
        private void OnGoldenRoomClicked()
        {
            var goldenRooms = _pluginsManager.Games.Where(g => g.roomType > 0).ToArray();
            if (!goldenRooms.Any())
            {
                return;
            }

            var minLevelId = goldenRooms.Min(g => g.levelTypeId);
            if (minLevelId > _gameSession.CurrentLevel)
            {
                _lobbyScreen.DisplayLevelLimitationForGoldenRoom(minLevelId);
                return;
            }

            EnterGoldenRoom(true);
        }

    }
}
