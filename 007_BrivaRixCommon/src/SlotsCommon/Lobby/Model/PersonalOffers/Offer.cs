namespace Slots.Common.Lobby.Model.PersonalOffers
{
    /// <summary>
    /// The deal of a personal offer: the store product, the coins, their price and the offer image.
    /// </summary>
    public class Offer
    {
        public string mobileProductID { get; set; }
        public double offerCoinsAmount { get; set; }
        public double offerCoinsCost { get; set; }
        public string imageUrl { get; set; }
    }
}
