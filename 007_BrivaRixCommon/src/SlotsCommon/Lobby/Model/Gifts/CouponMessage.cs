namespace Slots.Common.Lobby.Model.Gifts
{
    /// <summary>
    /// Answer to creating or gaining a coupon: the coupon itself.
    /// </summary>
    public class CouponMessage
    {
        public Coupon coupon { get; set; }
    }
}
