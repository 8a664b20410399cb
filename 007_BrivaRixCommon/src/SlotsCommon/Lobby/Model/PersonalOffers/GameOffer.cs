using System;

namespace Slots.Common.Lobby.Model.PersonalOffers
{
    /// <summary>
    /// A personal offer made to the player, and when it ends.
    /// </summary>
    public class GameOffer
    {
        public int offerId { get; set; }
        public Offer Offer { get; set; }
        public DateTime EndTime { get; set; }
    }
}
