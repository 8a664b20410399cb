using System.Globalization;
using Evtero.Content;
using Slots.Common.Lobby.Model.Contests.Response;

namespace BrivaRix.Common.Screens.Contests
{
    /// <summary>
    /// The player's level is below the one contests open at.
    /// </summary>
    internal class ContestLevelLimitationPanel : ContestMessagePanel
    {
        public ContestLevelLimitationPanel(IContentManager contentManager, IContestPanelEventHandler eventHandler)
            : base(contentManager, eventHandler, "CONTESTS", "OPEN AT", "A HIGHER", "LEVEL")
        {
        }

        /// <summary>
        /// Names the level once the settings tell it.
        /// </summary>
        public override void SetSettings(ContestsSettingsResponse contestsSettings)
        {
            base.SetSettings(contestsSettings);
            if (contestsSettings != null)
            {
                SetLines("CONTESTS", "OPEN AT", "LEVEL", contestsSettings.contestsAvailableFromLevel.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
