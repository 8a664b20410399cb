using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.Payments
{
    /// <summary>
    /// The platform's store: it charges the player and reports the outcome on the PaymentInfo it
    /// is given (Status, Error, the signed purchase data).
    /// </summary>
    public interface IPurchaseService
    {
        Task<bool> Initialize();

        Task<bool> IsPurchased(PaymentInfo paymentInfo);

        Task Purchase(PaymentInfo paymentInfo);

        /// <summary>
        /// The fields the server checks the store's purchase by.
        /// </summary>
        KeyValuePair<string, string>[] GetVerificationData(PaymentInfo paymentInfo);

        /// <summary>
        /// Tells the store the purchase is delivered, so the product can be bought again.
        /// </summary>
        Task<bool> Consume(PaymentInfo paymentInfo);
    }
}
