/*
 * Prepares the lobby before it is shown. PreloadAsync resets the machine manager, loads feature
 * flags and special assets, and then hands control to the base preloader, which runs the CPU,
 * network and late stages overridden here. The network stage fetches user, games, bonus and in-app
 * data and stores it in the public properties. LatePreloadAsync reads UserInfo and GamesInfo, so
 * the network stage must have filled them before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrivaRix.Common.Bonuses;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers.Contests;
using BrivaRix.Common.Managers.InApp;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Lobby.Model.InApp;
using Slots.Common.Lobby.Model.UserInfo;
using Slots.Common.Machines;

namespace BrivaRix.Common.Stages.Lobby
{
    public class LobbyPreloader : PreloaderBase
    {
        private readonly GameSession _gameSession;
        private readonly UserSettings _userSettings;
        private readonly RequestFacade _requestFacade;
        private readonly ScreenFactory _screenFactory;
        private readonly SpecialAssetsSwitcher _specialAssetsSwitcher;
        private readonly IMachineManager _machineManager;
        private readonly ISpecialAssetsManager _specialAssetsManager;
        private readonly ContestsManager _contestsManager;
        private readonly InAppManager _inAppManager;
        private readonly FeaturesChecker.FeaturesChecker _featuresChecker;
        private readonly LoadingOverlayManager _overlayManager;
        private readonly PluginsManager _pluginsManager;
        private readonly LobbyService _lobbyService;
        private readonly BonusService _bonusService;

        /// <summary>
        /// featuresChecker and totalRewardController go to the base class, and featuresChecker is
        /// also kept here for the IsEnabled checks in the stage overrides.
        /// </summary>
        public LobbyPreloader(TotalRewardController totalRewardController, GameSession gameSession,
            UserSettings userSettings, LobbyService lobbyService, BonusService bonusService,
            RequestFacade requestFacade, ScreenFactory screenFactory,
            SpecialAssetsSwitcher specialAssetsSwitcher, IMachineManager machineManager,
            ISpecialAssetsManager specialAssetsManager, ContestsManager contestsManager, InAppManager inAppManager,
            FeaturesChecker.FeaturesChecker featuresChecker, LoadingOverlayManager overlayManager,
            PluginsManager pluginsManager, MGAPBonus mgap)
            : base(featuresChecker, totalRewardController)
        {
            _gameSession = gameSession;
            _userSettings = userSettings;
            _requestFacade = requestFacade;
            _screenFactory = screenFactory;
            _specialAssetsSwitcher = specialAssetsSwitcher;
            _machineManager = machineManager;
            _specialAssetsManager = specialAssetsManager;
            _contestsManager = contestsManager;
            _inAppManager = inAppManager;
            _featuresChecker = featuresChecker;
            _overlayManager = overlayManager;
            _pluginsManager = pluginsManager;

            _lobbyService = lobbyService;
            _bonusService = bonusService;
        }

        public GetUserInfoResponse UserInfo { get; set; }

        public GetGamesInfoResponse GamesInfo { get; set; }

        public DailyBonusInfoResponse DailyBonus { get; set; }

        public GradualBonusInfoResponse GradualBonusInfo { get; set; }

        public IReadOnlyCollection<MessageItem> InAppMessages { get; set; }

        public UserBonusesResponse UserBonusesInfo { get; set;}

        public LobbyStage.TopPanelController TopPanelController { get; set; }

        public override async Task PreloadAsync(IViewContext viewContext, IProgress<float> progress)
        {
            // Clears machine state first; LatePreloadAsync initializes it again once the games and
            // user data are known.
            _machineManager.Reset();

            // Feature statuses must be loaded here, because every IsEnabled check in the later
            // stages reads them.
            await _featuresChecker.LoadFeatureStatuses();

            // The asset manager is awaited until initialized before the switcher decides which
            // assets to use.
            await _specialAssetsManager.Initialize();
            _specialAssetsSwitcher.TryToSwitchAssets();

            // The base class continues with the stage overrides below, and only after this setup
            // is done.
            await base.PreloadAsync(viewContext, progress);
        }

        protected override async Task LatePreloadAsync(IViewContext viewContext, IProgress<float> progress)
        {
            // A wait of zero or less means the daily bonus is available now, so its screen is
            // prepared on a thread-pool thread ahead of time.
            if (UserInfo.userInfo.timeTillNextDailyBonus <= 0)
                await Task.Run(() => _screenFactory.PreInitDailyBonus());

            var isMachineManagementEnabled = _featuresChecker.IsEnabled(FeatureType.MachineManagement);
            _machineManager.SetMachineManagementEnabled(isMachineManagementEnabled);
            _machineManager.SetGoldenRoomEnabled(_featuresChecker.IsEnabled(FeatureType.GoldenRoom));

            // First() throws if the games list is empty; the machine manager is seeded with the
            // first game and the user's level.
            await _machineManager.Initialize(GamesInfo.games.First(), UserInfo.userLevel.level);
        }

        protected override async Task PreloadCPUStuffAsync(IViewContext viewContext, IProgress<float> progress)
        {
            // The two groups run in parallel on the thread pool, while each group keeps its own
            // order. WhenAll faults if either group throws.
            await Task.WhenAll(
                    Task.Run(() =>
                    {
                        // Initialize is called before PreLoadLobbyScreen in the same task, so the
                        // factory is set up before the lobby screen loads.
                        _overlayManager.Initialize();
                        _screenFactory.Initialize();
                        _screenFactory.PreLoadLobbyScreen();
                    }),
                    Task.Run(() =>
                    {
                        _screenFactory.TopPanel().Screen.Load();
                        _screenFactory.BottomPanel().Load();
                    })
            );
        }

        protected override async Task PreloadNetworkStuffAsync(IViewContext viewContext, IProgress<float> progress)
        {
            // Each entry is a factory rather than a started task, so the facade can invoke it
            // again. The list order fixes each response's index in result: user info 0, games 1,
            // daily bonus 2, gradual bonus 3, in-apps 4.
            var requests = new List<Func<Task<object>>>
            {
                () => TaskHelpers.UpCastToObject(_lobbyService.GetUserInfoAsync()),
                () => TaskHelpers.UpCastToObject(_lobbyService.GetGamesInfoAsync()),
                () => TaskHelpers.UpCastToObject(_lobbyService.GetDailyBonusInfoAsync(
                        "whell_fortune")),
                () => TaskHelpers.UpCastToObject(_lobbyService.GetGradualBonusInfoAsync()),
                () => TaskHelpers.UpCastToObject(_inAppManager.GetInAppsAsync())
            };

            var result = await _requestFacade.CallAndRepeatWhileFails(requests, viewContext);

            // These casts depend on the list order above; reordering the requests without changing
            // the indices here causes an InvalidCastException.
            UserInfo = (GetUserInfoResponse) result[0];
            GamesInfo = (GetGamesInfoResponse) result[1];
            DailyBonus = (DailyBonusInfoResponse) result[2];
            GradualBonusInfo = (GradualBonusInfoResponse) result[3];
            InAppMessages = (IReadOnlyCollection<MessageItem>) result[4];

            _inAppManager.UpdateMarketingArea(InAppMessages);
            _pluginsManager.SetGamesInfo(GamesInfo);

            // Half of the progress is reported once the core lobby data has arrived.
            progress.Report(0.5f);

            // The bonuses request starts before the contests update is awaited, so the two run at
            // the same time.
            var userBonusesTask = _bonusService.GetUserBonusesAsync();

            await _contestsManager.UpdateAsync();

            // This helper is used to turn an AppException into null, so UserBonusesInfo may be
            // null and its readers must allow for that.
            var userBonusesInfo = await userBonusesTask.ReturnNullOnException<UserBonusesResponse, AppException>();
            UserBonusesInfo = userBonusesInfo;

            // Groups B and C make the same call, and the returned task is not awaited, so the
            // preload does not wait for it.
            if (_featuresChecker.IsEnabled(FeatureType.MysteryGiftGroupB))
            {
                _bonusService.GetMysteryGiftLevelAsync();
            }
            else if (_featuresChecker.IsEnabled(FeatureType.MysteryGiftGroupC))
            {
                _bonusService.GetMysteryGiftLevelAsync();
            }

            progress.Report(1);
        }
    }
}
