using Slots.Common.Payments;

namespace Slots.Common.Events
{
    /// <summary>
    /// The server refused a payment that was kept to be credited later; it is dropped.
    /// </summary>
    public class PurchaseRestoreFailedEvent
    {
        public PurchaseRestoreFailedEvent(PaymentInfo paymentInfo)
        {
            PaymentInfo = paymentInfo;
        }

        public PaymentInfo PaymentInfo { get; private set; }
    }
}
