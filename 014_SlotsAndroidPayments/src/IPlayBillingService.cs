/*
 * Declares the contract for an asynchronous billing service. Initialize sets the service up, and
 * the Initialized, Connected and Available flags report its state. The remaining members list SKU
 * details, list and find purchases, buy products, consume purchases and look up store prices, with
 * results wrapped in response objects or a ResponseCode.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Android.Payments {
    public interface IPlayBillingService {
        bool Initialized { get; }
        bool Connected { get; }
        bool Available { get; }
        Inventory Inventory { get; }

        Task<bool> Initialize();
        Task<GetSkuDetailsResponse> GetSkuDetails(IList<string> skus);
        /// <summary>
        /// Defaults to in-app items; pass ItemType.Subscription to list subscriptions instead.
        /// </summary>
        Task<GetPurchasesResponse> GetPurchases(string itemType = ItemType.InApp);
        Task<PurchaseProductResponse> PurchaseProduct(string sku, string developerPayload = null);
        /// <summary>
        /// Takes a SkuDetail, such as one obtained through GetSkuDetails, in place of a bare
        /// product id; the developer payload stays optional.
        /// </summary>
        Task<PurchaseProductResponse> PurchaseProduct(SkuDetail skuDetail, string developerPayload = null);
        /// <summary>
        /// Receives an Android activity result passed on by the host activity; the bool goes back
        /// to the caller.
        /// </summary>
        bool HandleActivityResult(int requestCode, global::Android.App.Result resultCode, global::Android.Content.Intent data);
        Task<ResponseCode> ConsumePurchase(Purchase purchase);
        Task<ResponseCode> ConsumePurchase(string purchaseToken);
        Task<Purchase> FindPurchase(string productId);
        string GetPriceInStore(string productId);
    }
}
