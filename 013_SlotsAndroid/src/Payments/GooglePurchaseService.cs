/*
 * Wraps the Play billing service to run in-app purchases and record each outcome on a PaymentInfo
 * instead of throwing. Initialize starts store setup once and shares it. Purchase then fills in
 * purchase data, signature, status or error on the PaymentInfo. GetVerificationData packs that
 * data for verification, and Consume uses it to consume the purchase. Consume falls back to
 * looking the purchase up by product name when the stored data is missing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using NLog;
using Slots.Common.Payments;

namespace Slots.Android.Payments
{
    public class GooglePurchaseService : IPurchaseService
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly IPlayBillingService _playBillingService;

        /// <summary>
        /// Holds the one store setup task; it is never reset, so a false result is kept and
        /// returned to every later caller.
        /// </summary>
        private Task<bool> _initializationTask;

        public GooglePurchaseService(IPlayBillingService playBillingService)
        {
            _playBillingService = playBillingService;
        }

        public async Task<bool> Initialize()
        {
            // Double-checked lock: concurrent first callers all await the same task, so the
            // billing service is initialized only once.
            if (_initializationTask == null)
            {
                lock (this)
                {
                    if (_initializationTask == null)
                    {
                        _initializationTask = _playBillingService.Initialize();
                    }
                }
            }

            return await _initializationTask;
        }


        public async Task<bool> IsPurchased(PaymentInfo paymentInfo)
        {
            // Any purchase the store still holds for this product name counts as purchased.
            var product = await _playBillingService.FindPurchase(paymentInfo.ProductName);

            if (product != null)
            {
                Log.Warn($"Already purchased. {product}");
                return true;
            }

            return false;
        }

        public async Task Purchase(PaymentInfo paymentInfo)
        {
            // Whether billing is there is known once the store is set up; a caller that did not
            // set it up has it set up here.
            await Initialize();
            if (!_playBillingService.Available)
            {
                Log.Warn("Purchase failed, billing is unavailable: product '{0}', transactionId = {1}.", paymentInfo.ProductName, paymentInfo.TransactionId);
                paymentInfo.Error = PaymentError.BillingUnavailable;
                return;
            }

            var result = await _playBillingService.PurchaseProduct(paymentInfo.ProductName, paymentInfo.TransactionId.ToString(CultureInfo.InvariantCulture));

            // Success needs both an OK code and no exception; an OK code that carries an exception
            // falls to the generic error branch.
            if (result.ResponseCode == ResponseCode.BILLING_RESPONSE_RESULT_OK && result.Exception == null)
            {
                paymentInfo.PurchaseData = result.Purchase.PurchaseData;
                paymentInfo.PurchaseSignature = result.Purchase.Signature;
                paymentInfo.Status = PaymentStatusV2.ReadyForConsume;
                paymentInfo.ProductCostInStore = _playBillingService.GetPriceInStore(paymentInfo.ProductName);
            }
            else if (result.ResponseCode == ResponseCode.BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED)
            {
                Log.Warn("Purchase failed, product is already owned: product '{0}', transactionId = {1}.", paymentInfo.ProductName, paymentInfo.TransactionId);
                // Status is left unchanged here; only Error is set.
                paymentInfo.Error = PaymentError.ItemAlreadyOwned;
            }
            else if (result.ResponseCode == ResponseCode.BILLING_RESPONSE_RESULT_USER_CANCELED)
            {
                // Cancellation sets only Status, not Error, so callers can tell it apart from a
                // failure.
                paymentInfo.Status = PaymentStatusV2.Cancelled;
            }
            else
            {
                Log.Error("Purchase failed: product '{0}', transactionId = {1}. ResponseCode = {2}, Exception = {3}", paymentInfo.ProductName, paymentInfo.TransactionId, result.ResponseCode, result.Exception);
                paymentInfo.Error = PaymentError.InternalError;
                // Builds a text such as "ResponseCode = X, Exception =
                // System.InvalidOperationException: msg", with the exception part only when one
                // was returned.
                paymentInfo.ErrorDescription = $"ResponseCode = {result.ResponseCode}";
                if (result.Exception != null)
                {
                    paymentInfo.ErrorDescription += $", Exception = {result.Exception.GetType().FullName}: {result.Exception.Message}";
                }
            }
        }

        /// <summary>
        /// Transaction id is formatted with the invariant culture, the same way Purchase sends it
        /// to PurchaseProduct, so both strings match.
        /// </summary>
        public KeyValuePair<string, string>[] GetVerificationData(PaymentInfo paymentInfo)
        {
            return new[]
            {
                new KeyValuePair<string, string>("signed_data", paymentInfo.PurchaseData),
                new KeyValuePair<string, string>("signature", paymentInfo.PurchaseSignature),
                new KeyValuePair<string, string>("transaction_id", paymentInfo.TransactionId.ToString(CultureInfo.InvariantCulture)),
            };
        }

        public async Task<bool> Consume(PaymentInfo paymentInfo)
        {
            Purchase purchase;
            // Both fields must be present to rebuild the purchase locally, and Purchase fills both
            // only on success.
            if (!string.IsNullOrEmpty(paymentInfo.PurchaseData) && !string.IsNullOrEmpty(paymentInfo.PurchaseSignature))
            {
                purchase = new Purchase("inapp", paymentInfo.PurchaseData, paymentInfo.PurchaseSignature);
            }
            else
            {
                purchase = await _playBillingService.FindPurchase(paymentInfo.ProductName);
            }
            if (purchase == null)
            {
                Log.Warn($"Product consumption failed: purchase for product '{paymentInfo.ProductName}' was not found.");
                return false;
            }

            var responseCode = await _playBillingService.ConsumePurchase(purchase);
            if (responseCode == ResponseCode.BILLING_RESPONSE_RESULT_OK)
            {
                return true;
            }
            else
            {
                // The transactionId slot in this message reports the purchase's DeveloperPayload.
                Log.Error("Product consumption failed: product '{0}', transactionId = {1}. ResponseCode = {2}.", purchase.ProductId, purchase.DeveloperPayload, responseCode);
                return false;
            }
        }
    }
}
