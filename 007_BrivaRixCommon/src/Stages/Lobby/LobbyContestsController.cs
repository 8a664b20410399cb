/*
 * Keeps the lobby screen's contest list current and, on mobile, shows a one-time contests welcome
 * popup. A periodic timer asks the manager to refresh, and the manager's ContestsUpdated event
 * pushes the list and a non-guest flag to the attached screen. Each timer-driven refresh is
 * followed by the popup check. Attach must supply the screen before updates arrive, and Dispose
 * detaches both handlers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Managers.Contests;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Screens.Popups.Contests;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Evtero;
using Slots.Common.Authentication.Flow;
using NLog;
using Slots.Common.Helpers;
using LogManager = NLog.LogManager;

namespace BrivaRix.Common.Stages.Lobby
{
    public class LobbyContestsController : ContestsControllerBase
    {
        private const float ContestsUpdateInterval = 20000f;

        private readonly UserSettings _userSettings;

        private ILobbyScreen _lobbyScreen;
        private readonly GameTimer _updateContestsTimer;
        /// <summary>
        /// Fixed at construction, so only mobile platforms ever get the welcome popup.
        /// </summary>
        private readonly bool _showWelcomeContestsPopup;

        public LobbyContestsController(FeaturesChecker.IFeaturesChecker featuresChecker, IContestsManager contestsManager, IGameSession gameSession,
            IScreenFactory screenFactory, PluginsManager pluginsManager, UserSettings userSettings, IDeviceInfo deviceInfo, IFramePulse framePulse)
            : base(contestsManager, gameSession, screenFactory, pluginsManager, deviceInfo, featuresChecker)
        {
            _userSettings = userSettings;
            _contestsManager.ContestsUpdated += OnContestsUpdated;

            _updateContestsTimer = new GameTimer(ContestsUpdateInterval, framePulse, GameTimer.TimerMode.PeriodicUnscaled);
            _updateContestsTimer.Elapsed += UpdateContests;

            _showWelcomeContestsPopup = deviceInfo.PlatformType == PlatformType.Mobile;
        }

        public override void Dispose()
        {
            // Removing the handlers before base disposal stops the timer and the manager from
            // calling back into this controller afterwards.
            _updateContestsTimer.Elapsed -= UpdateContests;
            _contestsManager.ContestsUpdated -= OnContestsUpdated;

            base.Dispose();
        }

        public void Attach(ILobbyScreen lobbyScreen)
        {
            _lobbyScreen = lobbyScreen;
            // Pushes the current list at once, so the screen does not stay empty until the next
            // ContestsUpdated event.
            _lobbyScreen.UpdateContests(_contestsManager.Contests,
                _gameSession.AuthenticationState != AuthenticationState.Guest);
        }

        private async void UpdateContests()
        {
            // The screen refresh itself comes from the ContestsUpdated event, so only the popup
            // check follows here.
            await _contestsManager.UpdateAsync();
            ShowWelcomeContestsPopupOnce();
        }

        private async void ShowWelcomeContestsPopupOnce()
        {
            if (_showWelcomeContestsPopup)
            {
                if (!CancellationToken.IsCancellationRequested && !_userSettings.ContestsPopupShown && _contestsManager.HasAnyContest())
                {
                    // Setting the flag before awaiting means a tick arriving while the popup is
                    // open fails the check, and a cancelled popup is never retried.
                    _userSettings.ContestsPopupShown = true;
                    try
                    {
                        await ShowContestsPopupInternal();
                    }
                    catch (OperationCanceledException)
                    {
                    }
                }
            }
        }

        private async Task ShowContestsPopupInternal()
        {
            using (var welcome = await _screenFactory.ContestWelcomePopup())
            {
                // Scrolls to the games and blinks the contest button while the modal stays open;
                // the popup is disposed when the block ends.
                await _lobbyScreen.WaitForIdle(CancellationToken);
                _lobbyScreen.ScrollToGames();
                _lobbyScreen.BlinkContestButton(true);
                await _lobbyScreen.ShowModal(welcome, CancellationToken);
                _lobbyScreen.BlinkContestButton(false);
            }
        }

        public void ShowWelcomeContestsPopup()
        {
            ShowWelcomeContestsPopupOnce();
        }

        protected override IViewContext ViewContext { get { return _lobbyScreen; } }

        private void OnContestsUpdated()
        {
            _lobbyScreen.UpdateContests(_contestsManager.Contests,
                _gameSession.AuthenticationState != AuthenticationState.Guest);
        }

        /// <summary>
        /// Runs a refresh now instead of waiting for the next timer period.
        /// </summary>
        public void ForceUpdate()
        {
            _updateContestsTimer.Fire();
        }
    }
}
