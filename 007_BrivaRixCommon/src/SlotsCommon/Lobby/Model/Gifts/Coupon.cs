namespace Slots.Common.Lobby.Model.Gifts
{
    /// <summary>
    /// A gift coupon: its id and token (the token is what a link or a collect names), the gift kind and
    /// value, and who sent it.
    /// </summary>
    public class Coupon
    {
        public long couponId { get; set; }
        public string couponToken { get; set; }
        public int giftTypeId { get; set; }
        public string giftTypeValue { get; set; }
        public string senderSnId { get; set; }
        public string senderFirstName { get; set; }
        public int isGiftBackAllowed { get; set; }
    }
}
