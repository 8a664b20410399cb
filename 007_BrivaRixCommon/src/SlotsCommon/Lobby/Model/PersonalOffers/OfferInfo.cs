namespace Slots.Common.Lobby.Model.PersonalOffers
{
    /// <summary>
    /// A personal offer as the server sends it: the trigger that shows it, its deal, and the
    /// seconds it runs (for the running offer, the seconds it has left).
    /// </summary>
    public class OfferInfo
    {
        public int offerId { get; set; }
        public TriggerType trigger { get; set; }
        public Offer offer { get; set; }
        public long timeToEnd { get; set; }
    }
}
