using Slots.Common.Authentication.SocialNetwork;

namespace BrivaRix.Common.Managers.SocialSharing
{
    /// <summary>
    /// Sharing payload for a scatter win, carrying coins, game name, sub-game id and icon id. Coins
    /// and GameName are fixed once built.
    /// </summary>
    public class ScatterSharing : SharingBase
    {
        public long Coins { get; private set; }

        public string GameName { get; private set; }

        /// <summary>
        /// SubgameId and IconId remain publicly settable after construction.
        /// </summary>
        public int SubgameId { get; set; }

        public int IconId { get; set; }

        /// <summary>
        /// The constructor takes gameName last, after the ids, unlike the property order.
        /// </summary>
        public ScatterSharing(long coins, int subgameId, int iconId, string gameName)
        {
            Coins = coins;
            SubgameId = subgameId;
            IconId = iconId;
            GameName = gameName;
        }

        public override SharingEvent Event
        {
            get { return SharingEvent.BONUS_GAME_SCATER_WIN; }
        }

        public override string Title
        {
            get { return "Scatter reward"; }
        }
    }
}
