/*
 * Sharing payload for a bonus-game win, carrying the game's name, numeric id and coins won. All
 * three values are fixed at construction through private setters.
 */
using Slots.Common.Authentication.SocialNetwork;

namespace BrivaRix.Common.Managers.SocialSharing
{
    public class BonusGameSharing : SharingBase
    {
        public int GameId { get; private set; }

        public string GameName { get; private set; }

        public long Coins { get; private set; }

        /// <summary>
        /// Parameter order (name, coins, id) differs from the property declaration order, so check
        /// argument positions at call sites.
        /// </summary>
        public BonusGameSharing(string gameName, long coins, int gameId)
        {
            GameName = gameName;
            Coins = coins;
            GameId = gameId;
        }

        public override SharingEvent Event
        {
            get { return SharingEvent.BONUS_GAME_WIN; }
        }

        public override string Title
        {
            get { return "Bonus Game reward"; }
        }
    }
}
