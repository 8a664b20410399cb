using Evtero.Content;

namespace BrivaRix.Common.Screens.Contests
{
    /// <summary>
    /// The contest the player took part in has ended, and its results are being counted.
    /// </summary>
    internal class ContestEndedPanel : ContestMessagePanel
    {
        public ContestEndedPanel(IContentManager contentManager, IContestPanelEventHandler eventHandler)
            : base(contentManager, eventHandler, "CONTEST", "ENDED", "", "CALCULATING", "RESULTS...")
        {
        }
    }
}
