using System;
using System.Threading.Tasks;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Stages;
using NLog;
using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using Slots.Common.Network;

namespace BrivaRix.Common.Managers.TotalReward
{
    /// <summary>
    /// The Total Rewards (TRS) status of the player, through the One Reward widget: set up once per
    /// login while the lobby preloads, refreshed after a level up or a purchase, and shown over
    /// the current stage. With the TRS feature off, or a widget that could not start, TRS stays
    /// disabled and gives no status points.
    /// </summary>
    public class TotalRewardController : ITotalRewardController
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private const string WelcomeShownKey = "TrsWelcomeShown_";
        private const string TrsUrlKey = "servers:base_php_path";
        private const string AppKeyKey = "other:app_key";
        private const string Currency = "coins";

        private readonly ScreenFactory _screenFactory;
        private readonly GameSession _gameSession;
        private readonly StageManager _stageManager;
        private readonly IKeyValueStorage _keyValueStorage;
        private readonly IOneRewardWidget _oneRewardWidget;
        private readonly FeaturesChecker.FeaturesChecker _featuresChecker;
        private readonly DynamicConfig _dynamicConfig;
        private readonly TrsStatusWatcher _statusWatcher = new TrsStatusWatcher();

        private Task _initialization = Task.CompletedTask;
        private TotalRewardStatus _status;
        private bool _statusRaisePending;

        public TotalRewardController(LobbyService lobbyService, RequestFacade requestFacade, UserSettings userSettings,
            INetworkConnectionManager networkConnectionManager, ScreenFactory screenFactory, GameSession gameSession,
            StageManager stageManager, IKeyValueStorage keyValueStorage, IOneRewardWidget oneRewardWidget,
            FeaturesChecker.FeaturesChecker featuresChecker, DynamicConfig dynamicConfig, ISocialService socialService)
        {
            _screenFactory = screenFactory;
            _gameSession = gameSession;
            _stageManager = stageManager;
            _keyValueStorage = keyValueStorage;
            _oneRewardWidget = oneRewardWidget;
            _featuresChecker = featuresChecker;
            _dynamicConfig = dynamicConfig;

            _oneRewardWidget.DataUpdated += OnWidgetDataUpdated;
            _oneRewardWidget.StatusChanged += OnWidgetDataUpdated;
            _statusWatcher.StatusChanged += OnStatusRaised;
        }

        public event Action Initialized = delegate { };

        public event Action<TotalRewardStatusType?> StatusUpdate = delegate { };

        public TotalRewardStatusType CurrentStatus
        {
            get { return _status != null ? _status.Status : TotalRewardStatusType.Bronze; }
        }

        public bool IsFeatureEnabled
        {
            get { return _featuresChecker.IsEnabled(FeatureType.TRS); }
        }

        public bool IsEnabled
        {
            get { return IsFeatureEnabled && _status != null && _status.Enabled; }
        }

        /// <summary>
        /// Not awaited by the preloader: FinalityInitAndPopups waits for it.
        /// </summary>
        public void StartInitialization()
        {
            _status = null;
            _statusRaisePending = false;
            _statusWatcher.HandleStartInitialization();
            _initialization = IsFeatureEnabled ? InitializeAsync() : Task.CompletedTask;
        }

        private async Task InitializeAsync()
        {
            try
            {
                var session = _gameSession.SessionInfo;
                _status = await _oneRewardWidget.InitializeAsync(_dynamicConfig.Get<string>(TrsUrlKey), _dynamicConfig.Get<string>(AppKeyKey),
                    session.userDbId.ToString(), session.sessionId, Currency);
            }
            catch (Exception ex)
            {
                Log.ErrorException("TRS initialization failed", ex);
                _status = null;
            }
            _statusWatcher.HandleInitializationCompleted(_status);
            Initialized();
            StatusUpdate(IsEnabled ? CurrentStatus : (TotalRewardStatusType?)null);
        }

        /// <summary>
        /// Waits for the initialization, then welcomes the player to TRS once per TRS account; a
        /// player who asks for the benefits gets the TRS popup.
        /// </summary>
        public async Task FinalityInitAndPopups()
        {
            await _initialization;
            if (!IsEnabled)
            {
                return;
            }

            var key = WelcomeShownKey + _status.AccountId;
            if (_keyValueStorage.Get(key, false))
            {
                return;
            }
            _keyValueStorage.Put(key, true);

            var popup = await _screenFactory.TotalRewardForExistingUserWelcomePopup();
            popup.Init(CurrentStatus, _gameSession.UserInfo != null ? _gameSession.UserInfo.userFirstName : null);
            if (await _stageManager.CurrentStage.Screen.ShowModal(popup))
            {
                await OpenTrsPopup();
            }
        }

        public async Task OpenTrsPopup()
        {
            if (IsEnabled)
            {
                _oneRewardWidget.OpenPopup();
                return;
            }

            var popup = await _screenFactory.TotalRewardPopup();
            await _stageManager.CurrentStage.Screen.ShowModal(popup);
        }

        /// <summary>
        /// A status raised while the player was busy is told the next time the lobby can show it.
        /// </summary>
        public async Task ShowDelayedPopups()
        {
            if (!_statusRaisePending || !IsEnabled)
            {
                return;
            }
            _statusRaisePending = false;
            await OpenTrsPopup();
        }

        public void HandleLevelUp()
        {
            if (IsEnabled)
            {
                _oneRewardWidget.RefreshData();
            }
        }

        public void HandleSuccessfullPurchase()
        {
            if (IsEnabled)
            {
                _oneRewardWidget.RefreshData();
            }
        }

        public int GetStatusPointsAmountForPurchase(double amount)
        {
            return IsEnabled ? _oneRewardWidget.GetStatusPointsForAmount(amount) : 0;
        }

        public int GetStatusPointsForLevelup()
        {
            return IsEnabled ? _status.LevelUpStatusPoints : 0;
        }

        private void OnWidgetDataUpdated()
        {
            _statusWatcher.HandleDataRecieve(_oneRewardWidget.CurrentStatus);
        }

        private void OnStatusRaised()
        {
            _status = _oneRewardWidget.CurrentStatus;
            _statusRaisePending = true;
            StatusUpdate(CurrentStatus);
        }
    }
}
