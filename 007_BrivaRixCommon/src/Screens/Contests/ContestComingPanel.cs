using Evtero.Content;

namespace BrivaRix.Common.Screens.Contests
{
    /// <summary>
    /// No contest runs on this machine yet: the next one is coming.
    /// </summary>
    internal class ContestComingPanel : ContestMessagePanel
    {
        public ContestComingPanel(IContentManager contentManager, IContestPanelEventHandler eventHandler)
            : base(contentManager, eventHandler, "NEXT", "CONTEST", "COMING", "SOON")
        {
        }
    }
}
