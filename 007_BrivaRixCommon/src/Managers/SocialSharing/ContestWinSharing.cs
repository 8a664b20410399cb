/*
 * Sharing payload for a contest win, holding the game name and a sub-game id under its fixed event
 * and title.
 */
using Slots.Common.Authentication.SocialNetwork;

namespace BrivaRix.Common.Managers.SocialSharing
{
    public class ContestWinSharing : SharingBase
    {
        public string GameName { get; private set; }

        public int SubgameId { get; set; }

        /// <summary>
        /// The gameId argument is stored in SubgameId, which, unlike GameName, stays publicly
        /// settable afterwards.
        /// </summary>
        public ContestWinSharing(string gameName, int gameId)
        {
            GameName = gameName;
            SubgameId = gameId;
        }

        public override SharingEvent Event
        {
            get { return SharingEvent.CONTEST_WIN; }
        }

        public override string Title
        {
            get { return "Your message"; }
        }
    }
}
