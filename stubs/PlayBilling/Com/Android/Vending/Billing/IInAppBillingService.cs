// Stand-in for Google Play's in-app billing API (version 3): the interface an app gets when it binds to Play's billing service.
using Android.OS;

namespace Com.Android.Vending.Billing
{
    public interface IInAppBillingService : IInterface
    {
        int IsBillingSupported(int apiVersion, string packageName, string type);

        Bundle GetSkuDetails(int apiVersion, string packageName, string type, Bundle skusBundle);

        Bundle GetBuyIntent(int apiVersion, string packageName, string sku, string type, string developerPayload);

        Bundle GetPurchases(int apiVersion, string packageName, string type, string continuationToken);

        int ConsumePurchase(int apiVersion, string packageName, string purchaseToken);
    }
}
