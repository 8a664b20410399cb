using Slots.Common.Lobby.Model.Bonus.MGAP;

namespace Slots.Common.Payments
{
    /// <summary>
    /// One payment as it goes from the store to the server: what is bought and for whom, the
    /// store's signed purchase, and where it stands.
    /// </summary>
    public class PaymentInfo
    {
        public ProductType ProductType { get; set; }

        /// <summary>
        /// The store's product id.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// The price the price page gave, in dollars, as invariant text.
        /// </summary>
        public string ProductCost { get; set; }

        /// <summary>
        /// The price the store shows the player, as invariant text.
        /// </summary>
        public string ProductCostInStore { get; set; }

        /// <summary>
        /// The server's id of this payment; the store carries it as the purchase's payload.
        /// </summary>
        public long TransactionId { get; set; }

        public long UserDbId { get; set; }

        public string PurchaseData { get; set; }

        public string PurchaseSignature { get; set; }

        public PaymentStatusV2 Status { get; set; }

        public PaymentError Error { get; set; }

        public string ErrorDescription { get; set; }

        public MgapInfo MGapInfo { get; set; }

        public override string ToString()
        {
            return string.Format("PaymentInfo: {0} '{1}' for user {2}, transactionId = {3}, cost = {4} (in store {5}), Status = {6}, Error = {7} {8}",
                ProductType, ProductName, UserDbId, TransactionId, ProductCost, ProductCostInStore, Status, Error, ErrorDescription);
        }
    }
}
