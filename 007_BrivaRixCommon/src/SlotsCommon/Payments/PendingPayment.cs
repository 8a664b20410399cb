using Slots.Common.Lobby.Model.Payments;

namespace Slots.Common.Payments
{
    /// <summary>
    /// A payment the store made that the server has not credited yet, with the package it bought.
    /// </summary>
    public class PendingPayment
    {
        public PaymentInfo PaymentInfo { get; set; }

        public CurrencyInfoBase Cost { get; set; }
    }
}
