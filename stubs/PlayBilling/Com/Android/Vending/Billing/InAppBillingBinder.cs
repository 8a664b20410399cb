// Stand-in for Google Play's billing service: its answers to IInAppBillingService, from the store's products and purchases.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace Com.Android.Vending.Billing
{
    sealed class InAppBillingBinder : IInAppBillingServiceStub
    {
        const int Ok = 0;
        const int BillingUnavailable = 3;
        const int ItemUnavailable = 4;
        const int DeveloperError = 5;
        const int ItemAlreadyOwned = 7;
        const int ItemNotOwned = 8;

        readonly Context service;

        internal InAppBillingBinder(Context service)
        {
            this.service = service;
        }

        public override int IsBillingSupported(int apiVersion, string packageName, string type)
        {
            return apiVersion == 3 && (type == "inapp" || type == "subs") ? Ok : BillingUnavailable;
        }

        /// <summary>The store sells one-time products only: a subscription query finds nothing.</summary>
        public override Bundle GetSkuDetails(int apiVersion, string packageName, string type, Bundle skusBundle)
        {
            var reply = new Bundle();
            var productIds = skusBundle.GetStringArrayList("ITEM_ID_LIST");
            if (productIds == null)
            {
                reply.PutInt("RESPONSE_CODE", DeveloperError);
                return reply;
            }
            reply.PutInt("RESPONSE_CODE", Ok);
            reply.PutStringArrayList("DETAILS_LIST", type == "inapp" ? InAppBillingService.FindProducts(productIds) : new List<string>());
            return reply;
        }

        public override Bundle GetBuyIntent(int apiVersion, string packageName, string sku, string type, string developerPayload)
        {
            var reply = new Bundle();
            if (type != "inapp" || !InAppBillingService.IsProduct(sku))
            {
                reply.PutInt("RESPONSE_CODE", ItemUnavailable);
            }
            else if (InAppBillingService.IsOwned(packageName, sku))
            {
                reply.PutInt("RESPONSE_CODE", ItemAlreadyOwned);
            }
            else
            {
                var buy = new Intent(service, typeof(PurchaseActivity))
                    .PutExtra(PurchaseActivity.PackageNameExtra, packageName)
                    .PutExtra(PurchaseActivity.ProductIdExtra, sku)
                    .PutExtra(PurchaseActivity.DeveloperPayloadExtra, developerPayload);
                reply.PutInt("RESPONSE_CODE", Ok);
                reply.PutParcelable("BUY_INTENT", PendingIntent.GetActivity(service, 0, buy, PendingIntentFlags.UpdateCurrent));
            }
            return reply;
        }

        /// <summary>All of a package's purchases in one page, so no continuation token.</summary>
        public override Bundle GetPurchases(int apiVersion, string packageName, string type, string continuationToken)
        {
            var productIds = new List<string>();
            var data = new List<string>();
            var signatures = new List<string>();
            if (type == "inapp")
            {
                foreach (var purchase in InAppBillingService.Owned(packageName))
                {
                    productIds.Add(purchase.ProductId);
                    data.Add(purchase.Data);
                    signatures.Add(purchase.Signature);
                }
            }
            var reply = new Bundle();
            reply.PutInt("RESPONSE_CODE", Ok);
            reply.PutStringArrayList("INAPP_PURCHASE_ITEM_LIST", productIds);
            reply.PutStringArrayList("INAPP_PURCHASE_DATA_LIST", data);
            reply.PutStringArrayList("INAPP_DATA_SIGNATURE_LIST", signatures);
            return reply;
        }

        public override int ConsumePurchase(int apiVersion, string packageName, string purchaseToken)
        {
            return InAppBillingService.Consume(packageName, purchaseToken) ? Ok : ItemNotOwned;
        }
    }
}
