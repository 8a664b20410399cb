/*
 * Holds the two choices a player can make when closing the contest-win popup.
 */
using BrivaRix.Common.Utils;
using Slots.Common.Utils;
using Evtero;

namespace BrivaRix.Common.Screens.Popups.Contests
{
    public class ContestFinishedWinPopupResult
    {
        public bool Share { get; set; }

        public bool PlayNewContest { get; set; }
    }
}
