// Stand-in for Google Play's billing service: the buy screen a buy intent opens. Nobody pays here: the buyer leaves without paying unless a test queued a purchase of the product.
using Android.App;
using Android.Content;
using Android.OS;

namespace Com.Android.Vending.Billing
{
    public class PurchaseActivity : Activity
    {
        internal const string PackageNameExtra = "packageName";
        internal const string ProductIdExtra = "productId";
        internal const string DeveloperPayloadExtra = "developerPayload";

        const int Ok = 0;
        const int UserCanceled = 1;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var data = new Intent();
            OwnedPurchase purchase;
            if (InAppBillingService.TryPurchase(Intent.GetStringExtra(PackageNameExtra), Intent.GetStringExtra(ProductIdExtra), Intent.GetStringExtra(DeveloperPayloadExtra), out purchase))
            {
                data.PutExtra("RESPONSE_CODE", Ok);
                data.PutExtra("INAPP_PURCHASE_DATA", purchase.Data);
                data.PutExtra("INAPP_DATA_SIGNATURE", purchase.Signature);
                SetResult(Result.Ok, data);
            }
            else
            {
                data.PutExtra("RESPONSE_CODE", UserCanceled);
                SetResult(Result.Canceled, data);
            }
            Finish();
        }
    }
}
