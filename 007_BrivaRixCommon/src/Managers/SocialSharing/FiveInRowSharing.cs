using Slots.Common.Authentication.SocialNetwork;

namespace BrivaRix.Common.Managers.SocialSharing
{
    /// <summary>
    /// Sharing payload for a five-of-a-kind win. Coins is fixed at construction.
    /// </summary>
    public class FiveInRowSharing : SharingBase
    {
        public long Coins { get; private set; }

        /// <summary>
        /// SubgameId and IconId have public setters, so they may be changed after construction,
        /// unlike Coins.
        /// </summary>
        public int SubgameId { get; set; }

        public int IconId { get; set; }

        public FiveInRowSharing(long coins, int subgameId, int iconId)
        {
            Coins = coins;
            SubgameId = subgameId;
            IconId = iconId;
        }

        public override SharingEvent Event
        {
            get { return SharingEvent.FIVE_IN_ROW_WIN; }
        }

        public override string Title
        {
            get { return "Five of a kind reward"; }
        }
    }
}
