/*
 * Carries the outcome of collecting a gift: the result type and amount fixed by the constructor,
 * and a coupon type set afterwards.
 */
using Slots.Common.Lobby.Model.Gifts;

namespace BrivaRix.Common.Managers.Gifts
{
    public class GiftCollectionResult
    {
        public CouponType CouponType { get; set; }
        public GiftCollectionResultType ResultType { get; set; }

        public decimal Amount { get; set; }

        public GiftCollectionResult(GiftCollectionResultType resultType, decimal amount)
        {
            ResultType = resultType;
            Amount = amount;
        }
    }
}
