using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lantavex.SlotLibrary;
using Lantavex.SlotService.BI;
using BrivaRix.Common.Bonuses;
using BrivaRix.Common.Cache;
using BrivaRix.Common.Content;
using BrivaRix.Common.DeviceInformation;
using BrivaRix.Common.DeviceInformation.Model;
using BrivaRix.Common.EventStreaming;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Indicators;
using BrivaRix.Common.Indicators.Model;
using BrivaRix.Common.Lobby;
using BrivaRix.Common.Lobby.Model.Gifts;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.Gifts;
using BrivaRix.Common.Managers.InApp;
using BrivaRix.Common.Managers.Leaderboard;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Managers.SocialSharing;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Managers.Tutorial;
using BrivaRix.Common.Packages.LantavexPackage;
using BrivaRix.Common.PluginServices;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Stages.Lobby.InApp;
using BrivaRix.Common.Stages.Panels;
using BrivaRix.Common.Stages.Plugin;
using BrivaRix.Common.UserInformation;
using BrivaRix.Common.UserInformation.Services;
using BrivaRix.Common.Utility;
using Evtero;
using Evtero.Content;
using NLog;
using Plugin.Common;
using ReelsEngine.Android;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Analytics.Enums;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Androids;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.Login;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Cache;
using Slots.Common.Cache.Models;
using Slots.Common.Content;
using Slots.Common.DeviceInfo;
using Slots.Common.Dialogs;
using Slots.Common.DownloadServices.Machines;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using Slots.Common.Inbox;
using Slots.Common.InboxManager;
using Slots.Common.InboxManager.Messages;
using Slots.Common.Inboxes;
using Slots.Common.JsonOperations;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Contests;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Lobby.Payments;
using Slots.Common.Machines;
using Slots.Common.Navigation;
using Slots.Common.Network;
using Slots.Common.Payments;
using Slots.Common.PersonalOffers;
using Slots.Common.Reward;
using Slots.Common.Sessions;
using Slots.Common.Utils;
using Slots.Common.Views;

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
            PluginFactory pluginsFactory,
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
            try
            {
                MachineDownloadInfo[] machineDownloadInfos = _machineManager.GetDownloadInfos();

                _lobbyBonusController.HasDownloading = false;
                foreach (var machineDownloadInfo in machineDownloadInfos)
                {
                    if (machineDownloadInfo.State == MachineDownloadState.DOWNLOADING ||
                        machineDownloadInfo.State == MachineDownloadState.PAUSED)
                    {
                        _lobbyBonusController.HasDownloading = true;
                    }
                }

                await _contestsController.ReloadAsync();
                _lobbyBonusController.UpdateVisibilityMode();
            }
            catch (HttpException ex)
            {
                HandleConnectionException(ex.Message);
            }
            catch (TimeoutException ex)
            {
                HandleConnectionException(ex.Message);
            }
            catch (Exception ex)
            {
                HandleExceptions(ex.Message);
            }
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
            _bottomPanel.GiftsClick -= BottomPanelOnGiftsClick;
            _bottomPanel.PlaySuperBonusClick -= PlaySuperBonus;
            _totalRewardController.StatusUpdate -= TotalRewardControllerOnStatusUpdate;
            _lobbyBonusController.Deinit();
            _topPanelController.Unload();
            _contestsController.Dispose();
            _inAppMessageHandler.OpenPaymentPage -= InAppMessageHandlerOnOpenPP;
            _inAppMessageHandler.OpenInApp -= InAppMessageHandlerOnOpenInApp;
            _inAppMessageHandler.GiveCoupon -= GiveCoupon;
            _inAppMessageHandler.GetEmailPermission -= UpdateEmailPermission;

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
            UpdateMarketingArea(null);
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
            _bottomPanel.GiftsClick += BottomPanelOnGiftsClick;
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

            _lobbyScreen.GameClicked += OnGameClicked;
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
            _inAppMessageHandler.GiveCoupon += GiveCoupon;
            _inAppMessageHandler.GetEmailPermission += UpdateEmailPermission;
            _eventAggregator.AddListener(this);

            _machineManagementEnabled =
                _featuresChecker.IsEnabled(FeatureType.MachineManagement);

            if (Parameters.IsGoldenRoom)
            {
                EnterGoldenRoom(false);
            }
        }

        public async void UpdateEmailPermission(string obj)
        {
            await _lantavexService.AddNewPermissionAsync("Email");
            _compatibilityManager.RetryRunningRequest();
        }

        public async void Handle(CollectMGAPEvent message)
        {
            MachinesMap.Instance.FeaturedMachineId = null;
            if (message.GameSubTypeId == 999999999)
            {
                _lobbyBonusController.UpdateVisibilityMode();
                return;
            }
            UpdateBonusesPatch _bonusesPatch = _lantavexService.CreateNewUpdatedBonusesPatch();
            _bonusesPatch._BonusReceipt.ClaimedMGAPGameID = (uint)message.GameSubTypeId;
            _bonusesPatch._BonusReceipt.ApplyPatch(_mgap.BonusReceipt);
            await TryRecoveryBonus(_mgap);
        }

        public async void Handle(CollectSBRRespinEvent message)
        {
            MachinesMap.Instance.FeaturedMachineId = null;
            if (message.GameSubTypeId == 999999999)
            {
                _lobbyBonusController.UpdateVisibilityMode();
                return;
            }
            UpdateBonusesPatch _bonusesPatch = _lantavexService.CreateNewUpdatedBonusesPatch();
            _bonusesPatch._BonusReceipt.ClaimedSBRGameID = (uint)message.GameSubTypeId;
            _bonusesPatch._BonusReceipt.ApplyPatch(_superBonus.BonusReceipt);
            await TryRecoveryBonus(_superBonus);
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

        private async Task UpdatePurchasedMachine(int gameSubType)
        {
            double numberOfSessions = _gameSession.PlayedSessions;
            if (Static.PluginsManager != null)
            {
                uint amountOfHandPaid;
                uint amountOfProgressiveHandPaid;
                uint amountOfJackpotHandPaid;

                if (!string.IsNullOrEmpty(_userSettings.sAmountOfHandPaid))
                {
                    uint.TryParse(_userSettings.sAmountOfHandPaid, out amountOfHandPaid);
                }
                else
                {
                    amountOfHandPaid = 0;
                }

                if (!string.IsNullOrEmpty(_userSettings.sAmountOfProgressiveHandPaid))
                {
                    uint.TryParse(_userSettings.sAmountOfProgressiveHandPaid, out amountOfProgressiveHandPaid);
                }
                else
                {
                    amountOfProgressiveHandPaid = 0;
                }
                if (!string.IsNullOrEmpty(_userSettings.sAmountOfJackpotHandPaid))
                {
                    uint.TryParse(_userSettings.sAmountOfJackpotHandPaid, out amountOfJackpotHandPaid);
                }
                else
                {
                    amountOfJackpotHandPaid = 0;
                }

                uint coins;
                Static.CharacterSettings.CalculateCoins(Static.PluginsManager.GetGameSubTypeById(gameSubType), numberOfSessions, amountOfHandPaid, amountOfProgressiveHandPaid, amountOfJackpotHandPaid, out coins);

                Analytics.Instance.TrackCoinsAtSBDMoneyForecast(coins, _userSettings.FacebookID, _userSettings.Username, _eventAggregator, (float)numberOfSessions);
            }
        }

        private async void OnGameClicked(int gameSubTypeId, GameIconLocation gameIconLocation)
        {

            try
            {
                if (gameSubTypeId == _contestsController.GameSubTypeId)
                {
                    Analytics.Instance.LobbyActionEvent(LobbyActionName.TOURNAMENT_PLAY_CLICKED);
                }

                if (gameSubTypeId == ContestIconId)
                {
                    Analytics.Instance.LobbyActionEvent(LobbyActionName.CONTEST_CLICKED);
                    // We have to find selected contest for opening but we get contest id only
                    // Load this contest one more time or use local copy
                    var contest = await _lobbyService.GetContest(_contestsController.ContestId);
                    ((ReelsMachine)_stageManager.CurrentStage).TransitionToScene(new LeaderboardScene(contest, this, false));
                }
                else
                {
                    Analytics.Instance.LobbyActionEvent(LobbyActionName.GAME_PLAY_CLICKED, gameType: gameSubTypeId.ToString());

                    _machineManagementEnabled =
                        _featuresChecker.IsEnabled(FeatureType.MachineManagement);//update and check feature state
                    if (_machineManagementEnabled)
                    {
                        MachineModelType type = ((Plugin2Machine)_machineManager.Machines.Where(item => item.Info.GameSubTypeId == gameSubTypeId).FirstOrDefault()).Type;
                        if ((type == MachineModelType.BONUS ||
                            type == MachineModelType.AMBASSADOR ||
                            type == MachineModelType.FEATURED)
                            && type != MachineModelType.MEGABONUS)
                        {
                            if (!Parameters.IsGoldenRoom || (Parameters.IsGoldenRoom && _goldenRoomManager.IsGoldenRoom(gameSubTypeId)))
                            {
                                await UpdatePurchasedMachine(gameSubTypeId);
                            }
                        }
                    }

                    bool isSlotContainerNeed = false;

                    if (gameSubTypeId == _contestsController.GameSubTypeId)
                    {
                        isSlotContainerNeed = true;

                        _playSingleMachine = true;
                        var parameters = new LobbyStageParams()
                        {
                            ScrollLocation = LobbyScrollLocation.Contests,
                            SelectPath = _contestsController.ContestId,
                            StartMachine = _contestsController.GameSubTypeId,
                            ContestTime = new TimeSpan(0, 0, 0, 0, _lobbyScreen.ContestCounterValue),
                            ContestTemplateId = _contestsController.ContestTemplateId ?? default(int),
                            ContestPictureUri = _contestsController.ContestPictureUri,
                            ContestProgressId = _contestsController.ContestProgressId ?? default(int)
                        };
                        if (Parameters.IsGoldenRoom && _goldenRoomManager.IsGoldenRoom(gameSubTypeId))
                        {
                            parameters.IsGoldenRoom = true;
                        }

                        if (_featuresChecker.IsEnabled(BrivaRix.Common.FeaturesChecker.FeatureType.NewContests))
                        {
                            ((ReelsMachine)_stageManager.CurrentStage).TransitionToScene(new LeaderboardScene(_contestsController.StartedPeriodContest, this));
                        }
                        else
                        {
                            ((ReelsMachine)_stageManager.CurrentStage).TransitionToScene(new ReelsMachineScene(new Plugin2Meta(((ReelsMachine)_stageManager.CurrentStage).LibraryPath), ((ReelsMachine)_stageManager.CurrentStage), parameters, this));
                        }
                    }
                    else
                    {
                        _playSingleMachine = true;
                        //check if we click to different machine than selected - then recalculate contests, if current machine has an contest then show it and open new machine
                        bool machineIsSelected = _lobbyScreen.IsMachineSelected(gameSubTypeId);
                        if (!machineIsSelected)
                        {
                            await _lobbyScreen.AnimateSelectMachine(gameSubTypeId, gameIconLocation, IconState.Hang);
                            _contestsController.ReCalculateContestsForMachine(gameSubTypeId);
                        }
                        else if (_contestsController.ContestIsHere)
                        {
                            isSlotContainerNeed = true;
                        }

                        bool isContestHere = _featuresChecker.IsEnabled(BrivaRix.Common.FeaturesChecker.FeatureType.Contests) && isSlotContainerNeed;
                        var parameters = new LobbyStageParams()
                            {
                                ScrollLocation = LobbyScrollLocation.Contests,
                                SelectPath = _contestsController.ContestId,
                                StartMachine = gameSubTypeId,
                                ContestTime = isContestHere ? new TimeSpan(0, 0, 0, 0, _lobbyScreen.ContestCounterValue) : (TimeSpan?)null,
                                ContestTemplateId = isContestHere ? _contestsController.ContestTemplateId ?? default(int) : default,
                                ContestPictureUri = isContestHere ? _contestsController.ContestPictureUri : default,
                                ContestProgressId = isContestHere ? _contestsController.ContestProgressId ?? default(int) : default
                            };
                        if (Parameters.IsGoldenRoom && _goldenRoomManager.IsGoldenRoom(gameSubTypeId))
                        {
                            parameters.IsGoldenRoom = true;
                        }
                        ((ReelsMachine)_stageManager.CurrentStage).TransitionToScene(new ReelsMachineScene(new Plugin2Meta(((ReelsMachine)_stageManager.CurrentStage).LibraryPath), ((ReelsMachine)_stageManager.CurrentStage), parameters));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException("LobbyStage.OnGameClicked(gameSubTypeId=" + gameSubTypeId + ")", ex);
            }
        }

        private async void ContestsControllerOnShareWin(int gameSubTypeId)
        {
            var plugin = _pluginsManager.Plugins[gameSubTypeId];
            var win = Utility.Coins.FormatCoinsCurrencyValue(_contestsController.Contest.WinValue, true);
            var game = "Lantavex";
            try
            {
                game = ApplicationHelper.Instance.GetApplicationName(AppResourceHelper.Instance.GetGameName(plugin.GameSubType.Key));
            }
            catch (Exception ex)
            {
                /*Doesn't matter*/
            }
                Analytics.Instance.ShareContestResult(_contestsController.Contest.ContestId, win);
                
                var sharingBase = _socialSharingService.CreateGameContestResultSharing(game, win, GetAssetsPath(), _contestsController.Contest.ContestId);
                _socialSharingService.Share(sharingBase);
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

        private async void BuyCoins(CoinsCurrencyInfo cost)
        {
            await _topPanelController.BuyCoins(cost, TransactionSource.Promo);
        }

        private async void InAppMessageHandlerOnOpenInApp()
        {
            if (_inAppManager != null)
            {
                try
                {
                    await _inAppManager.UpdateInApp();
                    _compatibilityManager.RetryRunningRequest();
                }
                catch (Exception ex)
                {
                    NLog.LogManager.GetCurrentClassLogger().ErrorException("Can't reload the inApp messages", ex);
                }
            }
            else
            {
                NLog.LogManager.GetCurrentClassLogger().Error("inAppManager is null. Can't reload the inApp messages");
            }
        }

        private async void BottomPanelOnSnConnectClick()
        {
            await _authenticationFlowFacade.ModalLogin();
        }

        private async void BottomPanelOnGiftsClick()
        {
            try
            {
                var gifts = await _lobbyService.Gifts();
                foreach (var gift in gifts)
                {
                    if (!gift.IsRead && (gift.MessageName == "BonusGiftCommand" || gift.MessageName == "BonusAmbassadorGift"))
                    {
                        ((IEventPublisher)_eventAggregator).SendMessage<InboxNotificationChangeStateEvent>(new InboxNotificationChangeStateEvent(gift.MsgId, InboxMessageStateValue.READ, InboxMessageType.SERVER));
                        await _lobbyService.MarkReadByServer(gift.MsgId);
                        gift.IsRead = true;
                        GiftBase giftBase = JsonSerializer.DeserializeFromString<GiftBase>(gift.BodyJson);
                        var giftType = giftBase.CreateGift(true, _machineManager, 
                            async () => 
                            {
                                await _topPanelController.CollectMGAP(gift.MsgId);
                            });
                        _giftManager.AddInboxMessage(giftType);
                    }
                }
                ((IEventPublisher)_eventAggregator).SendMessage<GiftSendEvent>(new GiftSendEvent() { Gifts = gifts });
                _compatibilityManager.RetryRunningRequest();
            }
            catch (Exception ex)
            {
                ShowNotification(HudNotificationType.ServerError, "GIFT " + ex.Message);
            }

            if (_stageManager.Paused)
            {
                return;
            }
            _bottomPanel.ShowGiftsView();
        }

        protected virtual async Task PlaySuperBonus()
        {
            try
            {
                Analytics.Instance.LobbyActionEvent(_gameSession.NoSessions ? LobbyActionName.SUPER_BONUS_COLLECT_CLICKED : LobbyActionName.SUPER_BONUS_PLAY_CLICKED);
                if (_playSingleMachine || _collectSuperBonusIsInProcess)
                {
                    return;
                }
                _collectSuperBonusIsInProcess = true;
                await _stageManager.SendTopScreenRequestAsync(TopScreenRequest.LobbySuperBonusPlay);

                _collectSuperBonusIsInProcess = false;
            }
            catch (Exception ex)
            {
                Log.ErrorException("OnGameClicked()", ex);
            }
        }

        private void ShowPendingRichMessage()
        {
            (_eventAggregator as IEventPublisher).SendMessage<InboxShowPendingRichEvent>(null);
        }

        private async Task TryRecoveryBonus(IBonus bonus)
        {
            var commandResult = await _bonusServiceFacade.TryRecoveryBonus(bonus, CancellationToken);
            switch (commandResult)
            {
                case BonusCommandResult.Opened:
                    var stage = _pluginsManager.SelectPluginViaOriginalId(ReelsMachine.OriginalId);
                    var serviceFacadeExt = _serviceFacadeFactoryFactory.CreateReelsMachineServiceFacadeFactory(RequestFacade, stage.OriginalId);
                    var lateInitializerFactory = new LateInitializerFactory(
                    _serviceFacadeFactoryFactory,
                    serviceFacadeExt,
                    RequestFacade,
                    _userSettings,
                    _userDeviceInfoService,                    
                    new JsonDataSaver(Static.ResourceManager, string.Empty));
                    var lateInitializer = lateInitializerFactory.CreatePluginLateInitializer(stage);
                    //we don't wait InitBonus method for reduce time before bonus window  show
                    lateInitializer.ReloadData(); //Late Initialize if it is not http context
                    var bonusID = bonus.BonusReceipt.BonusId;
                    var extra = MachinesMap.Instance.GetExtra(bonus.GameID);
                    _paymentService.StartBonus();
                    
                    this.TransitionToStage<ReelsMachineStage, SlotContainer>(
                        new SlotContainer()
                        {
                            GameSubType =
                                _pluginsManager.PluginInformation.GameSubTypes.First(g => g.SubGameId == bonusID),
                            Key = bonus.Key,
                            BonusReceipt = bonus.BonusReceipt,
                            ResourceManager = Static.ResourceManager,
                            ReplayToken = bonus.BonusReceipt.BonusXml,
                            Extra = extra,
                            Font = Static.Font,
                            GoldenRoomVariation = Parameters.GoldenRoomVariation
#if DEBUG
                            ,
                            ThrowException = Parameters.ThrowException
#endif
                        }
                    );
                    break;
                case BonusCommandResult.Downloaded:
                    FadeIn();
                    _eventAggregator.SendMessage<LobbyUpdatedEvent>();
                    break;
                case BonusCommandResult.NetworkError:
                    _lobbyBonusController.UpdateVisibilityMode();
                    break;
                case BonusCommandResult.NotEnoughCoins:
                    break;
                case BonusCommandResult.NotValidReceipt:
                    break;
            }

            await _topPanelController.UpdatePlayerBalance();
        }

        protected override async void OnRun()
        {
            try
            {
                try
                {
                    await UpdateEmail();
                }
                catch (ApplicationException ex)
                {
                    // This can happen during timeout for email update?.
                    Analytics.Instance.ApplicationException(ex);
                }
                catch (Exception ex)
                {
                    Analytics.Instance.ApplicationException(ex);
                }

                //this section handle banned user scenario
                var inboxXmlString = await _lobbyService.GetInboxMessages();

                InboxMessages inbox = InboxSerializer.Deserialize(inboxXmlString) as InboxMessages;
                foreach (var message in inbox.InBoxList)
                {
                    InboxMessage resultMessage;
                    if (InboxMessage.TryCreate(message, InboxServerMessageKeys.HandleServerInBoxMessagesFirst, out resultMessage) &&
                        resultMessage.Key == InboxMessageKeys.BANNED_USER)
                    {
                        BannedUserInboxMessage bmessage = resultMessage as BannedUserInboxMessage;
                        if (bmessage != null && bmessage.IsDevice)
                        {
                            ExitApp(bmessage.ExpirationTimeFormatted);

                        }

                        var bannedLoginType = _socialNetworkRewardController.GetLoginType();
                        if (bannedLoginType != LoginType.Guest)
                        {
                            await _socialNetworkRewardController.Logout();
                        }

                        _eventAggregator.SendMessage(new ReloginEvent { ReloginTarget = ReloginTarget.Login, NeedWarning = false });

                        return;
                    }
                }


                _userDeviceInfo.ExactDeviceId = _deviceInfo.ExactDeviceId;
                _userDeviceInfo.VeryUsefulDeviceId = _deviceInfo.VeryUsefulDeviceId;
                _userDeviceInfo.DisplayDeviceId = _deviceInfo.DisplayDeviceId;
                _userDeviceInfo.EvteroVersion = _lantavexPackageManager.GetString(PackagesMap.Evtero, PackageField.VersionName);
                UpdateDeviceInfoLogin uploadDataLogin = new UpdateDeviceInfoLogin()
                {
                    VeryUsefulDeviceId = _deviceInfo.VeryUsefulDeviceId,
                    ExactDeviceId = _deviceInfo.ExactDeviceId,
                    DisplayDeviceId = _deviceInfo.DisplayDeviceId,
                    EvteroVersion = _lantavexPackageManager.GetString(PackagesMap.Evtero, PackageField.VersionName),
                    CRMDeviceId = Analytics.Instance.GetCrmDeviceId()
                };

                _userDeviceInfoService.UploadData(uploadDataLogin);
                _userDeviceInfoService.UploadData(_userDeviceInfo);

                LoginType loginType = _socialNetworkRewardController.GetLoginType();
                UpdateDeviceInfoLogin updateDeviceInfoLogin = new UpdateDeviceInfoLogin()
                {
                    LoginType = loginType != LoginType.Guest ? _socialNetworkRewardController.GetSocialNetworkType() : BrivaRix.Common.SocialNetworkType.Guest,
                };
                _userDeviceInfoService.UploadData(updateDeviceInfoLogin);

                Static.ResourceManager.GetCachePluginAssets();

                ReloadGames();
                Analytics.Instance.LobbyActionEvent(LobbyActionName.GAME_SHOWN);

                try
                {
                    await _socialNetworkRewardController.RewardUser();
                }
                catch (Exception ex)
                {
                    Analytics.Instance.ApplicationException(ex);
                }

                try
                {
                    await _socialNetworkRewardController.RewardUserWithPromoCode();
                }
                catch (Exception ex)
                {
                    Analytics.Instance.ApplicationException(ex);
                }

                try
                {
       
                    var reconcileRequest = await _lantavexService.GetReconcileRequestAsync();
                    if (reconcileRequest != null)
                    {
                        ((IEventPublisher)_eventAggregator).SendMessage<ReconcilePlayerEvent>();
                    }                    
                }
                catch (AggregateException ex)
                {
                    var exMessage = "LobbyStage.OnRun(async)/Lantavex Slot Service calls error!!!" + ex.Message;
                    Log.ErrorException(exMessage, ex);
                    Log.Error(exMessage);
                }
                
                if (Parameters.BonusPath != null)
                {
                    await TryRecoveryBonus(_bonusService.CreateBonusFromPath(Parameters.BonusPath));
                }
                else
                {
                    
                    try
                    {
                        var bonuses = await _lantavexService.GetBonusReceiptsAsync();
                        foreach (BrivaRix.Common.Bonuses.Bonus bonus in bonuses)
                        {
                            await TryRecoveryBonus(bonus);
                        }
                    }
                    catch (Exception ex)
                    {
                        var exMessage = "LobbyStage.OnRun(async)/LantavexService.GetBonusReceiptsAsync() error!!!" + ex.Message;
                        Log.ErrorException(exMessage, ex);
                        Log.Error(exMessage);
                    }                   
                }

                await _socialNetworkRewardController.ShowPendingPopup();

                await _giftManager.SaveData();

                ShowPendingRichMessage();

                try
                {
                    //get dataset
                        Task getDataSetTask = _lateInitializer.GetDataSet();
                    //wait it
                    await getDataSetTask;
                    //run features checkers
                    await Task.WhenAll(_featuresChecker.Update());
                }
                catch (Exception e)
                {
                    _featuresChecker.EnableAllFeatures();
                }
                
                _tutorialManager.CanBeStarted();

                _userSettings = Static.PluginsManager.SetLevelInfoFromLantavexService(await Static.CharacterSettings.CharacterSettingsValuesAsync());
                await _lateInitializer.PluginLateInitialize();

                _ = TryInitFeaturedMachine();
                _ = _inAppManager.UpdateInApp();
                _ = _personalOffersService.UpdateAsync();
                _ = _personalOffersTriggersScheduler.UpdateAsync();                

                UpdateMarketingArea(null);

                _bottomPanelController.ReLoad();
                _ = TryUpdateBalance();
                _ = _paymentService.StartBalanceUpdateProccess();
            }
            catch (HttpException ex)
            {
                HandleConnectionException(ex.Message);
            }
            catch (TimeoutException ex)
            {
                HandleConnectionException(ex.Message);
            }
            catch (Exception ex)
            {
                HandleExceptions(ex.Message);
            }
        }

        protected virtual async void LoadGifts()
        {
            _bottomPanel.ShowGiftsView();
            await Task.Delay(600);
            if(!_machineManagementEnabled)
            {
                _machineManagementEnabled =
                        _featuresChecker.IsEnabled(FeatureType.MachineManagement);//update and check feature state
                if(_machineManagementEnabled)
                {
                    _ = TryInitFeaturedMachine();
                }
            }
        }

        private async void SetFeaturedMachineAsync(int gameSubTypeId)//this method can throw exception if we will try to set featured game while feature was disabled during "check and download day of week machine game"
        {
            if (MachinesMap.Instance.UsualMap.Count == 0)
            {
                return;
            }

            IMachine machine = _machineManager.FindMachine(int.Parse(MachinesMap.Instance.UsualMap[gameSubTypeId]));
            var extra = MachinesMap.Instance.GetExtra(gameSubTypeId);
            if (machine != null)
            {
                MachineModelType? type = null;
            //we should touch it if id from MachinesMap is correct and it is bonus or something like this"
                switch (gameSubTypeId)
                {
                    case 513:
                        type = MachineModelType.BONUS;
                        break;
                    case 21913:
                        type = MachineModelType.AMBASSADOR;
                        break;
                    default:
                        break;
                }
                
                if (type != null)
                {
                    try
                    {
                        await UpdatePurchasedMachine(gameSubTypeId);
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorException("Can't save new reelset for the machine " + machine.Name, ex);
                    }
                    extra = machine.Info.ResourcesPath + machine.Info.InstalledVersion;
                }
                
            }

            if (_featuredMachineContentManager == null)
            {
                _featuredMachineContentManager = new HttpContentManager(Static.Device, extra);

                _featuredMachineContentManager.Load(_streamManager, ContentPath.DYNAMIC);
            }

            Texture2D featured = _featuredMachineContentManager.LoadAsset<Texture2D>(ContentPath.DYNAMIC + @"LobbyScreen/featured.png", ContentCacheMode.KeepLoaded);
            
            if (machine != null || MachinesMap.Instance.NewTemporaryMachine != null)
            {
                _lobbyScreen.FeaturedIconId = (LobbyService.AssetsBundleMode == AssetsBundleMode.USUAL) && (MachinesMap.Instance.FeaturedMachineId.HasValue) ? MachinesMap.Instance.FeaturedMachineId.Value : -1;
                Log.Debug("SPECIAL_ASSETS featured icon id is " + LobbyService.AssetsBundleMode + ", " + MachinesMap.Instance.FeaturedMachineId.Value);//we  need to process -1 mode in LobbyScreen beacause there is no featured machine info in MachinesMap.cs

                _lobbyScreen.SetFeatured(featured);
            }
            else
            {
                _lobbyScreen.FeaturedIconId = SuperBonusIconId; // Super Bonus For Lobby
                _lobbyScreen.ShowSuperBonusIcon();
                _lobbyScreen.HideIcon();
            }
        }

        private async void OnGameLongTap(int gameSubTypeId, GameIconLocation gameIconLocation)
        {
            try
            {
                _socialSharingService.Share(_socialSharingService.CreateMachineSharing(gameSubTypeId, GetAssetsPath()));
            }
            catch (Exception ex)
            {
                Log.ErrorException("Error during share machine screenshot with game id " + gameSubTypeId + ". Exception:", ex);
            }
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

        private async void InitLobbyScreen()
        {
            _lobbyScreen.Init(_tutorialManager.ReserveState, Parameters.IsGoldenRoom
                ? LobbyMode.GoldenRoom
                : LobbyMode.Labby);
            int? featuredMachine = _lobbyScreen.FeaturedIconId;
            bool hideIcon = false;
            if(!_machineManagementEnabled && featuredMachine == null)
            {
                hideIcon = true;
            }
            _lobbyScreen.ClearIcons();
            if(hideIcon || LobbyState.Instance.HideDoW)
            {
                _lobbyScreen.HideIcon();
            }
            _lobbyScreen.FeaturedIconId = featuredMachine;
            Log.Error("TILE MSSY featured id: " + featuredMachine);
            Log.Debug("MSSY featured ids: " + featuredMachine);
            var gameBundlesTuple = GetGamesBundles(_superBonus.BonusReceipt.ClaimedMGAPGameID.ToString(), _superBonus.BonusReceipt.ClaimedSBRGameID.ToString());
            int[] availableGameSubTypeId = _goldenRoomManager.IsRoomsEnabled ? (Parameters.IsGoldenRoom || _lobbyScreen.IsInGoldenRoom
                    ? _gameSession.CurrentGames.Where(game => _goldenRoomManager.IsGoldenRoom(game.gameSubTypeId))
                    : _gameSession.CurrentGames.Where(game => !_goldenRoomManager.IsGoldenRoom(game.gameSubTypeId))).Select(i => i.gameSubTypeId).ToArray()
                : _gameSession.CurrentGames.Select(i => i.gameSubTypeId).ToArray();
            if(LobbyService.AssetsBundleMode == AssetsBundleMode.WLOBBY)
            {
                int bundleId = int.Parse(MachinesMap.Instance.GetGameProperty(MachinesMap.Instance.FeaturedMachineId.Value.ToString(), MachinesMap.Property.game_server_id));
                _lobbyScreen.BtPairIcon(bundleId, featuredMachine.Value);
                availableGameSubTypeId = availableGameSubTypeId.Where(val => val != MachinesMap.Instance.FeaturedMachineId.Value && val != bundleId).ToArray();
            }
            else if (LobbyService.AssetsBundleMode == AssetsBundleMode.MLOBBY)
            {
                int[] ids = (string.IsNullOrEmpty(MachinesMap.Instance.GetGameProperty(MachinesMap.Instance.FeaturedMachineId.Value.ToString(), MachinesMap.Property.parent_game_server_ids))
                    ? new string[0] : MachinesMap.Instance.GetGameProperty(MachinesMap.Instance.FeaturedMachineId.Value.ToString(), MachinesMap.Property.parent_game_server_ids).Split('|'))
                    .Where(val => int.Parse(val) > (int) GameType.FEATURED).Select(val => int.Parse(val)/10000).ToArray();
                foreach (var id in ids)
                {
                    _lobbyScreen.AddMultilinkBundleIcon(id);
                }
                availableGameSubTypeId = availableGameSubTypeId.Where(val => val != MachinesMap.Instance.FeaturedMachineId.Value).ToArray();
            }
            availableGameSubTypeId = availableGameSubTypeId.Where(val => val != SuperBonusIconId).ToArray();
            if(LobbyState.Instance.AddSBRIcon)
            {
                _lobbyScreen.AddGameIcon(SuperBonusIconId, GameType.SB);
            }
            List<int> gamesBundles = new List<int>();
            foreach(var game in gameBundlesTuple.Item2)
            {
                if(availableGameSubTypeId.ToList().IndexOf(int.Parse(game.AssetBundle.Split('_')[1])) != -1) _lobbyScreen.AddMultilinkBundleIcon(int.Parse(game.AssetBundle.Split('_')[1]), game.Sub_Type);                        
                gamesBundles.Add(int.Parse(game.AssetBundle.Split('_')[1]));
                
            }
            foreach (int subTypeId in availableGameSubTypeId)
            {
                if (!gamesBundles.Contains(subTypeId))
                _lobbyScreen.AddGameIcon(subTypeId, (GameType) (subTypeId/10000));
            }
            _lobbyScreen.UsualIds = (from gameSubType in MachinesMap.Instance.UsualScreenMap
                where gameSubType > 0
                select gameSubType).ToArray();

            _lobbyScreen.AbilityIds = MachinesMap.Instance.AbilityScreenMap.ToJson();

            _gameSession.TotalNumberOfMachines = 16;
            _gameSession.RequiredVariabilityFactor = Parameters.GoldenRoomVariation;
            _gameSession.ForceStart();
        }
    }
}
