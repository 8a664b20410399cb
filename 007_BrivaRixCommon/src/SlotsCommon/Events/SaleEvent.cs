using Slots.Common.Payments;

namespace Slots.Common.Events
{
    /// <summary>
    /// The server credited a store purchase; the ad trackers report it and the push service tags
    /// the player as paying.
    /// </summary>
    public class SaleEvent
    {
        public SaleEvent(PaymentInfo paymentInfo)
        {
            PaymentInfo = paymentInfo;
        }

        public PaymentInfo PaymentInfo { get; private set; }
    }
}
