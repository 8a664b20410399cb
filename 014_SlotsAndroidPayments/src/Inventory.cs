using System.Collections.Generic;

namespace Slots.Android.Payments
{
    /// <summary>
    /// What the billing service has learnt from the store: verified purchases and product details,
    /// each under its product id.
    /// </summary>
    public class Inventory
    {
        private readonly Dictionary<string, Purchase> _purchases = new Dictionary<string, Purchase>();
        private readonly Dictionary<string, SkuDetail> _skuDetails = new Dictionary<string, SkuDetail>();

        public void AddPurchase(Purchase purchase)
        {
            _purchases[purchase.ProductId] = purchase;
        }

        public void AddSkuDetails(SkuDetail skuDetail)
        {
            _skuDetails[skuDetail.ProductId] = skuDetail;
        }

        /// <summary>
        /// Null when the product's details have not been fetched.
        /// </summary>
        public SkuDetail GetSkuDetails(string productId)
        {
            SkuDetail skuDetail;
            return _skuDetails.TryGetValue(productId, out skuDetail) ? skuDetail : null;
        }
    }
}
