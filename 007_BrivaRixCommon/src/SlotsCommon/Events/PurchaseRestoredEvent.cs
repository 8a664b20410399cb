using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;

namespace Slots.Common.Events
{
    /// <summary>
    /// A payment the server had not credited when it was made is credited now.
    /// </summary>
    public class PurchaseRestoredEvent
    {
        public PurchaseRestoredEvent(CurrencyInfoBase cost, PaymentInfo paymentInfo)
        {
            Cost = cost;
            PaymentInfo = paymentInfo;
        }

        /// <summary>
        /// The package bought, as the price page offered it; null when no page priced it.
        /// </summary>
        public CurrencyInfoBase Cost { get; private set; }

        public PaymentInfo PaymentInfo { get; private set; }
    }
}
