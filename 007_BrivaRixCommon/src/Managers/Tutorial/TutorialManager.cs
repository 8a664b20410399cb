/*
 * Decides whether the lobby or in-game tutorial may be shown and shows it as a modal. The matching
 * seen flag in UserSettings is set only after the modal's task completes.
 */
using System;
using System.Threading.Tasks;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Tutorial;
using Slots.Common;
using Slots.Common.DeviceInfo;

namespace BrivaRix.Common.Managers.Tutorial
{
    public class TutorialManager
    {
        private readonly UserSettings _userSettings;
        private readonly GameSession _gameSession;
        private readonly ScreenFactory _screenFactory;
        private readonly FeaturesChecker.FeaturesChecker _featuresChecker;

        public TutorialManager(UserSettings userSettings, GameSession gameSession, ScreenFactory screenFactory, FeaturesChecker.FeaturesChecker featuresChecker)
        {
            _userSettings = userSettings;
            _gameSession = gameSession;
            _screenFactory = screenFactory;
            _featuresChecker = featuresChecker;
        }

        public bool IsTutorialFeatureEnabled
        {
            // Because this returns false, both CanShow methods return false whatever the settings
            // and experience are.
            get { return false; }
        }

        public bool CanShowLobbyTutorial()
        {
            // Only players whose CurrentExperience is below 1 (for example 0) who have not seen
            // the lobby tutorial qualify.
            return !_userSettings.HasSeenTutorial && _gameSession.CurrentExperience < 1 && IsTutorialFeatureEnabled;
        }

        public bool CanShowInGameTutorial()
        {
            return !_userSettings.HasSeenInGameTutorial && _gameSession.CurrentExperience < 1 && IsTutorialFeatureEnabled;
        }

        public async Task ShowTutorial(IViewContext viewContext)
        {
            // ShowTutorial does not call CanShowLobbyTutorial itself.
            try
            {
                var popup = await _screenFactory.TutorialPopup();
                await viewContext.ShowModal(popup);

                // Skipped when the popup or modal is cancelled, so a cancelled tutorial leaves
                // HasSeenTutorial false and can be shown again.
                _userSettings.HasSeenTutorial = true;
            }
            catch (OperationCanceledException)
            {
            }
        }

        public async Task ShowInGameTutorial(IViewContext viewContext)
        {
            try
            {
                var popup = await _screenFactory.TutorialInGamePopup();
                await viewContext.ShowModal(popup);

                // As in ShowTutorial, cancellation leaves HasSeenInGameTutorial unset.
                _userSettings.HasSeenInGameTutorial = true;
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
