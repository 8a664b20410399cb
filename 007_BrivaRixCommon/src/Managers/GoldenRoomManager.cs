/*
 * Decides when to show the Golden Room unlocked popup and records whether it has been shown. The
 * level-up path shows it right away only on the exact unlock level. HandleLevelUp can instead
 * leave a pending flag that HandleBackToLobby reads later. HandleLobbyOpen resets both flags from
 * the player's current level. All paths go through ShowGoldenRoomPopup, which sets the flags only
 * when a screen is there to host the modal.
 */
using System;
using System.Threading.Tasks;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages;
using Slots.Common;
using Lobby = BrivaRix.Common.Screens.Lobby;

namespace BrivaRix.Common.Managers
{
    public class GoldenRoomManager : IGoldenRoomManager
    {
        private readonly ScreenFactory _screenFactory;
        private readonly StageManager _stageManager;
        private readonly PluginsManager _pluginsManager;
        private readonly GameSession _gameSession;
        private readonly FeaturesChecker.FeaturesChecker _featuresChecker;

        /// <summary>
        /// Set when the unlock level is reached before the popup was shown, and cleared on showing
        /// or on lobby open.
        /// </summary>
        private bool _shouldShowPopupInLobby;
        /// <summary>
        /// Keeps HandleLevelUp from queuing the popup again once it has been shown or the lobby
        /// found the level already reached.
        /// </summary>
        private bool _goldenRoomPopupIsShown;

        public GoldenRoomManager(ScreenFactory screenFactory, StageManager stageManager, 
            PluginsManager pluginsManager, GameSession gameSession, FeaturesChecker.FeaturesChecker featuresChecker)
        {
            _screenFactory = screenFactory;
            _stageManager = stageManager;
            _pluginsManager = pluginsManager;
            _gameSession = gameSession;
            _featuresChecker = featuresChecker;
        }

        /// <summary>
        /// Returns false when the feature is off, when no stage screen is present, or on
        /// cancellation. Otherwise the result is whatever ShowModal returns.
        /// </summary>
        public async Task<bool> ShowGoldenRoomPopup()
        {
            if (!_featuresChecker.IsEnabled(FeatureType.GoldenRoom))
            {
                return false;
            }
            try
            {
                // The popup is built before the stage check, so it is created even when there
                // turns out to be no screen to show it on.
                var popup = await _screenFactory.GoldenRoomUnlockedPopup();
                if (_stageManager.CurrentStage is NullStage || _stageManager.CurrentStage.Screen == null)
                {
                    return false;
                }

                // The flags change only once a host screen exists, so a failed attempt leaves a
                // pending lobby popup queued.
                _goldenRoomPopupIsShown = true;
                _shouldShowPopupInLobby = false;
                return await _stageManager.CurrentStage.Screen.ShowModal(popup);
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        public async Task<bool> ShowGoldenRoomPopupOnLevelUp()
        {
            var goldenRoomLevel = _pluginsManager.GetGoldenRoomLevel();
            // Needs an exact match, so with an unlock level of 10 the popup shows on reaching 10
            // but not on a later jump to 11. A level of 0 or below never triggers it here.
            if (goldenRoomLevel > 0 && goldenRoomLevel == _gameSession.CurrentLevel)
            {
                try
                {
                    var popupWasShown = await ShowGoldenRoomPopup();
                    if (popupWasShown)
                    {
                        return true;
                    }
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
            }
            return false;
        }

        public bool GoldenRoomUnlocked
        {
            get
            {
                if (!_featuresChecker.IsEnabled(FeatureType.GoldenRoom))
                {
                    return false;
                }
                // Unlocked from the configured level onward: with a level of 10, a player at 12
                // counts as unlocked.
                return _pluginsManager.GetGoldenRoomLevel() <= _gameSession.CurrentLevel;
            }
        }

        public void HandleLevelUp()
        {
            if (!_goldenRoomPopupIsShown && _pluginsManager.GetGoldenRoomLevel() <= _gameSession.CurrentLevel)
            {
                _shouldShowPopupInLobby = true;
            }
        }

        public void HandleLobbyOpen()
        {
            _shouldShowPopupInLobby = false;
            // A player who already meets the level on opening the lobby is treated as having seen
            // the popup, so later level-ups queue nothing.
            _goldenRoomPopupIsShown = _pluginsManager.GetGoldenRoomLevel() <= _gameSession.CurrentLevel;
        }

        public async Task<bool> HandleBackToLobby()
        {
            try
            {
                if (_shouldShowPopupInLobby)
                {
                    return await ShowGoldenRoomPopup();
                }
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            return false;
        }
    }
}
