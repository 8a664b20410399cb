namespace Slots.Common.Lobby.Model.Gifts
{
    /// <summary>
    /// Answer to registering a sharing event: the coupon type a shared post gives away.
    /// </summary>
    public class CreateCouponEventResponse
    {
        public int couponTypeId { get; set; }
    }
}
