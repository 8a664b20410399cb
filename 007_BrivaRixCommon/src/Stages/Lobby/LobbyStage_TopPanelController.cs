/*
 * Adapts the shared top-panel controller base to the lobby. AttachView must give it the LobbyStage
 * before Stage or GoToGoldenRoom are used, because _lobbyStage stays null until then. Init sets
 * the TRS flag and the lobby panel state and subscribes the rewards and coins click handlers.
 * Unload removes those same handlers before the base cleanup runs. Other methods switch the panel
 * between Lobby and LobbyGoldenRoom states and relay the TRS status icon.
 */
using BrivaRix.Common.Managers.Payments;
using BrivaRix.Common.Managers.Tutorial;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.Panels;
using Plugin.Common;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using Slots.Common.Payments;
using System;
using System.Threading.Tasks;

namespace BrivaRix.Common.Stages.Lobby
{
    public partial class LobbyStage
    {
        public partial class TopPanelController : TopPanelControllerBase, ILobbyTopPanelController
        {
            private LobbyStage _lobbyStage;
            private readonly TutorialManager _tutorialManager;

            /// <summary>
            /// Forwards every dependency to the base constructor and also keeps its own reference
            /// to the tutorial manager.
            /// </summary>
            public TopPanelController(TotalRewardController totalRewardController, FeaturesChecker.FeaturesChecker featuresChecker, ITopPanel topPanel,
                                      GameSession gameSession, UserSettings userSettings, ScreenFactory screenFactory, IDeviceInfo deviceInfo,
                                      IApplicationMarketplace applicationMarketplace, EventAggregator eventAggregator, LobbyService lobbyService,
                                      RequestFacade requestFacade, PaymentPagesManager paymentPagesManager,TutorialManager tutorialManager, CoinsAnimator coinsAnimator, ApplicationEventsAggregator applicationEventsAggregator, PersonalOffersService personalOffersService, StageFactory stageFactory, CompatibilityManager compatibilityManager, PaymentService paymentService, Evtero.IComponentManager componentManager)
                : base(totalRewardController, featuresChecker, topPanel, gameSession, userSettings, screenFactory, deviceInfo, applicationMarketplace, componentManager, eventAggregator, lobbyService, requestFacade, paymentPagesManager, coinsAnimator, tutorialManager, applicationEventsAggregator, personalOffersService, stageFactory, compatibilityManager, paymentService)
            {
                _tutorialManager = tutorialManager;
            }

            /// <summary>
            /// Returns null until AttachView has been called.
            /// </summary>
            protected override StageBase Stage
            {
                get { return _lobbyStage; }
            }

            public void AttachView(LobbyStage lobbyStage)
            {
                _lobbyStage = lobbyStage;
            }

            /// <summary>
            /// Base initialisation runs first. The panel then gets the TRS flag from the reward
            /// controller and enters the Lobby state. Each handler added here is removed in Unload,
            /// so the panel does not keep calling this controller after unloading.
            /// </summary>
            protected override void Init()
            {
                base.Init();
                _topPanel.SetTrsEnabled(_totalRewardController.IsFeatureEnabled);
                _topPanel.SwitchToState(BrivaRix.Common.Screens.TopPanel.State.Lobby);

                _topPanel.RewardsClick += OnRewardsClick;
                _topPanel.CoinsClick += TopPanelOnCoinsClick;
            }

            /// <summary>
            /// Only reacts in developer mode, where it opens the daily bonus; otherwise the click
            /// has no effect.
            /// </summary>
            private void TopPanelOnCoinsClick()
            {
                if (BrivaRix.Common.DeveloperTools.Dev.Instance.IsDevMode)
                {
                    BrivaRix.Common.DeveloperTools.Dev.Instance.ShowDailyBonus();
                }
            }
            
            /// <summary>
            /// Always uses transitions, and through EnterGoldenRoom it also switches the panel to
            /// the back-button state.
            /// </summary>
            protected override void GoToGoldenRoom()
            {
                _lobbyStage.EnterGoldenRoom(true);
            }

            protected override async Task BoughtCoins(long amount, bool goldenRoomRequested)
            {
                await base.BoughtCoins(amount, goldenRoomRequested);
            }

            /// <summary>
            /// Handlers are detached before base.Unload so none fire during or after the base
            /// teardown.
            /// </summary>
            public override void Unload()
            {
                _topPanel.RewardsClick -= OnRewardsClick;
                _topPanel.CoinsClick -= TopPanelOnCoinsClick;
                base.Unload();
            }

            /// <summary>
            /// Relays the rewards click to the base CollectButton_Clicked.
            /// </summary>
            protected async void OnRewardsClick()
            {
                CollectButton_Clicked();
            }

            /// <summary>
            /// Passes the settings popup result unchanged to the base settings handler.
            /// </summary>
            protected override void OnRelogin(SettingsPopupResultType logout)
            {
                SettingsButton_Clicked(logout);
            }

            /// <summary>
            /// The LobbyGoldenRoom state is the one EnterGoldenRoom requests before the screen
            /// transition.
            /// </summary>
            public void ShowBackButton()
            {
                _topPanel.SwitchToState(BrivaRix.Common.Screens.TopPanel.State.LobbyGoldenRoom);
            }

            /// <summary>
            /// Restores the same Lobby state that Init sets.
            /// </summary>
            public void ShowTrButton()
            {
                _topPanel.SwitchToState(BrivaRix.Common.Screens.TopPanel.State.Lobby);
            }

            /// <summary>
            /// A null status is passed through to the panel as is, after being logged at debug
            /// level.
            /// </summary>
            public void ChangeTrsStatusIcon(TotalRewardStatusType? currentStatus)
            {
                Log.Debug("ChangeTrsStatusIcon to " + currentStatus);
                _topPanel.SwitchToTrsState(currentStatus);
            }
        }
    }
}
