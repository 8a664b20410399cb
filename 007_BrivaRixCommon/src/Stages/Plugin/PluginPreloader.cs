/*
 * Loads what the plugin stage needs before it starts: feature flags, the user's bonuses, user info
 * and the games list, then configures and starts the machine manager from them. PreloadAsync
 * resets the machine manager and loads feature statuses before handing over to the base preloader.
 * The network step fills UserInfo and GamesInfo, and the late step reads them, so it expects the
 * network step to have finished first. Every network call goes through RequestFacade's
 * repeat-while-fails wrapper with the view context. The results are also passed on to the game
 * session, the plugins manager and the contests manager.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers.Contests;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Stages.Lobby;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Lobby.Model.InApp;
using Slots.Common.Lobby.Model.UserInfo;
using Slots.Common.Machines;
using System;

namespace BrivaRix.Common.Stages.Plugin
{
    public class PluginPreloader : PreloaderBase
    {
        #region Constructors

        /// <summary>
        /// The features checker goes to the base class and is also kept here, because this class
        /// reads feature flags itself after they are loaded.
        /// </summary>
        public PluginPreloader(TotalRewardController totalRewardController, GameSession gameSession, BonusService bonusService, LobbyService lobbyService,
            RequestFacade requestFacade, IMachineManager machineManager, FeaturesChecker.FeaturesChecker featuresChecker,
            ContestsManager contestsManager, PluginsManager pluginsManager)
            : base(featuresChecker, totalRewardController)
        {
            _gameSession = gameSession;
            _bonusService = bonusService;
            _requestFacade = requestFacade;
            _machineManager = machineManager;
            _featuresChecker = featuresChecker;
            _contestsManager = contestsManager;
            _pluginsManager = pluginsManager;
            _lobbyService = lobbyService;
        }

        #endregion


        #region Properties

        public GetUserInfoResponse UserInfo { get; set; }
        public GetGamesInfoResponse GamesInfo { get; set; }
        public DailyBonusInfoResponse DailyBonus { get; set; }
        public GradualBonusInfoResponse GradualBonusInfo { get; set; }
        public MessageResponse InAppMessages { get; set; }
        public UserBonusesResponse FacebookReward { get; set; }
        public LobbyStage.TopPanelController TopPanelController { get; set; }

        #endregion

        #region Overrides of PreloaderBase

        public override async Task PreloadAsync(IViewContext viewContext, IProgress<float> progress)
        {
            // Clears the machine manager before anything is reloaded, so the later Initialize
            // starts from a reset state.
            _machineManager.Reset();

            // Feature statuses are loaded before base.PreloadAsync because the MachineManagement
            // and GoldenRoom flags read in LatePreloadAsync come from them.
            await _featuresChecker.LoadFeatureStatuses();

            await base.PreloadAsync(viewContext, progress);
        }

        protected override async Task LatePreloadAsync(IViewContext viewContext, IProgress<float> progress)
        {
            // Both flags are applied before Initialize, so the manager is already configured when
            // it initialises.
            bool machinemgmtEnabled = _featuresChecker.IsEnabled(FeatureType.MachineManagement);
            _machineManager.SetMachineManagementEnabled(machinemgmtEnabled);
            _machineManager.SetGoldenRoomEnabled(_featuresChecker.IsEnabled(FeatureType.GoldenRoom));
            // Uses only the first entry of the games list and the user's current level. First
            // throws InvalidOperationException on an empty list, and a null GamesInfo or UserInfo
            // (network step not run) throws NullReferenceException.
            await _machineManager.Initialize(GamesInfo.games.First(), UserInfo.userLevel.level);
            // Run is called only after the awaited Initialize has completed.
            _machineManager.Run();
        }


        protected override Task PreloadCPUStuffAsync(IViewContext viewContext, IProgress<float> progress)
        {
            // There is no CPU-bound work here, so progress goes straight to complete.
            progress.Report(1.0f);

            return TaskHelpers.CompletedTask;
        }

        protected override async Task PreloadNetworkStuffAsync(IViewContext viewContext, IProgress<float> progress)
        {
            // The order of this list fixes the order of the results: index 0 is user info and
            // index 1 is games info, which the casts below rely on.
            var loaders = new List<Func<Task<object>>>
            {
                GetUserInfo,
                TryGetGamesInfo,
            };
            // User bonuses are fetched alone and awaited before the other two requests start. The
            // call is repeated while it fails.
            _gameSession.UserBonusInfo = await _requestFacade.CallAndRepeatWhileFails(() => TryGetUserBonuses(), viewContext);

            var results = await _requestFacade.CallAndRepeatWhileFails(loaders, viewContext);

            // Results come back as object, so reordering the loader list would make these casts
            // throw InvalidCastException.
            UserInfo = (GetUserInfoResponse)results[0];
            GamesInfo = (GetGamesInfoResponse)results[1];

            // The plugins manager receives the games info before the contests manager updates.
            _pluginsManager.SetGamesInfo(GamesInfo);
            await _contestsManager.UpdateAsync();

            progress.Report(1);
        }

        #endregion

        #region Wrokers

        /// <summary>
        /// Upcast to Task&lt;object&gt; so this loader fits the shared
        /// Func&lt;Task&lt;object&gt;&gt; list.
        /// </summary>
        private Task<object> GetUserInfo()
        {
            return _lobbyService.GetUserInfoAsync().UpCastToObject();
        }

        private Task<object> TryGetGamesInfo()
        {
            return _lobbyService.GetGamesInfoAsync().UpCastToObject();
        }

        private Task<UserBonusesResponse> TryGetUserBonuses()
        {
            return _bonusService.GetUserBonusesAsync();
        }
        #endregion


        #region Support

        private readonly GameSession _gameSession;
        private readonly BonusService _bonusService;
        private readonly RequestFacade _requestFacade;
        private readonly IMachineManager _machineManager;
        private readonly FeaturesChecker.FeaturesChecker _featuresChecker;
        private readonly ContestsManager _contestsManager;
        private readonly PluginsManager _pluginsManager;
        private readonly LobbyService _lobbyService;
        #endregion
    }
}
