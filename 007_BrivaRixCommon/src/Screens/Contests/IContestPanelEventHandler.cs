/*
 * Provides callbacks for a contest panel's play-new-contest and login actions.
 */
namespace BrivaRix.Common.Screens.Contests
{
    public interface IContestPanelEventHandler
    {
        void OnPlayNewContest();

        void OnLogin();
    }
}
