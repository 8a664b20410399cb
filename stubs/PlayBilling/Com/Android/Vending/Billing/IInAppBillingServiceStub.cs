// Stand-in for Google Play's in-app billing API: the binder side of IInAppBillingService; a binder in this process is its own interface (there is no other process to call).
using Android.OS;

namespace Com.Android.Vending.Billing
{
    public abstract class IInAppBillingServiceStub : Binder, IInAppBillingService
    {
        const string Descriptor = "com.android.vending.billing.IInAppBillingService";

        protected IInAppBillingServiceStub()
        {
            AttachInterface(this, Descriptor);
        }

        public static IInAppBillingService AsInterface(IBinder obj)
        {
            return obj == null ? null : obj.QueryLocalInterface(Descriptor) as IInAppBillingService;
        }

        public IBinder AsBinder()
        {
            return this;
        }

        public abstract int IsBillingSupported(int apiVersion, string packageName, string type);

        public abstract Bundle GetSkuDetails(int apiVersion, string packageName, string type, Bundle skusBundle);

        public abstract Bundle GetBuyIntent(int apiVersion, string packageName, string sku, string type, string developerPayload);

        public abstract Bundle GetPurchases(int apiVersion, string packageName, string type, string continuationToken);

        public abstract int ConsumePurchase(int apiVersion, string packageName, string purchaseToken);
    }
}
