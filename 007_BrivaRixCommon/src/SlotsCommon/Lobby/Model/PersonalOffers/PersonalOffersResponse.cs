using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.PersonalOffers
{
    /// <summary>
    /// The player's personal offers: one per trigger the player may get, the offer running now
    /// (null when none), and the seconds until another offer may start.
    /// </summary>
    public class PersonalOffersResponse
    {
        public List<OfferInfo> offers { get; set; }
        public OfferInfo activeOffer { get; set; }
        public long cooldown { get; set; }
    }
}
