// Stand-in for Google Play's billing service, which can't be had here: it is on the device once the launcher or a test installs it, it charges nobody, and a purchase goes through only where a test queued one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Com.Android.Vending.Billing
{
    /// <summary>
    /// The store's side: its one-time products, the purchases tests queued and what each package
    /// owns. The static members are the launcher's (Install, AddProduct) and the tests' (QueuePurchase too).
    /// </summary>
    public class InAppBillingService : Service
    {
        const string BindAction = "com.android.vending.billing.InAppBillingService.BIND";

        static readonly ComponentName component = new ComponentName("com.android.vending", "com.android.vending.billing.InAppBillingService");
        static readonly object sync = new object();
        // product id -> its details as the store sends them (JSON)
        static readonly Dictionary<string, string> products = new Dictionary<string, string>();
        // product id -> the keys that sign the purchases a test queued for it
        static readonly Dictionary<string, Queue<RSA>> queued = new Dictionary<string, Queue<RSA>>();
        static readonly List<OwnedPurchase> owned = new List<OwnedPurchase>();

        /// <summary>Puts the store's billing service on the device: apps can bind to it from now on.</summary>
        public static void Install()
        {
            PackageManager.InstallService(component, BindAction, new InAppBillingService());
        }

        /// <summary>Takes the service off the device and forgets its products and purchases.</summary>
        public static void Uninstall()
        {
            PackageManager.UninstallService(component);
            lock (sync)
            {
                products.Clear();
                queued.Clear();
                owned.Clear();
            }
        }

        public static void AddProduct(string productId, string title, string description, long priceAmountMicros, string priceCurrencyCode)
        {
            var price = string.Format(CultureInfo.InvariantCulture, "{0:0.00} {1}", priceAmountMicros / 1e6, priceCurrencyCode);
            lock (sync)
                products[productId] = JsonSerializer.Serialize(new { productId, type = "inapp", price, price_amount_micros = priceAmountMicros, price_currency_code = priceCurrencyCode, title, description });
        }

        /// <summary>
        /// The next buyer of the product pays: the store makes the purchase and signs its data with
        /// this key, as Play signs with the key pair of the app's developer account.
        /// </summary>
        public static void QueuePurchase(string productId, RSA signingKey)
        {
            lock (sync)
            {
                Queue<RSA> keys;
                if (!queued.TryGetValue(productId, out keys))
                    queued[productId] = keys = new Queue<RSA>();
                keys.Enqueue(signingKey);
            }
        }

        public override IBinder OnBind(Intent intent)
        {
            return new InAppBillingBinder(this);
        }

        internal static List<string> FindProducts(IList<string> productIds)
        {
            var details = new List<string>();
            lock (sync)
            {
                foreach (var productId in productIds)
                {
                    string json;
                    if (products.TryGetValue(productId, out json))
                        details.Add(json);
                }
            }
            return details;
        }

        internal static bool IsProduct(string productId)
        {
            lock (sync)
                return products.ContainsKey(productId);
        }

        internal static bool IsOwned(string packageName, string productId)
        {
            lock (sync)
                return owned.Exists(p => p.PackageName == packageName && p.ProductId == productId);
        }

        internal static List<OwnedPurchase> Owned(string packageName)
        {
            lock (sync)
                return owned.FindAll(p => p.PackageName == packageName);
        }

        /// <summary>Makes the purchase a test queued for the product; false when none is queued.</summary>
        internal static bool TryPurchase(string packageName, string productId, string developerPayload, out OwnedPurchase purchase)
        {
            purchase = null;
            RSA key;
            lock (sync)
            {
                Queue<RSA> keys;
                if (!queued.TryGetValue(productId, out keys) || keys.Count == 0)
                    return false;
                key = keys.Dequeue();
            }
            var token = Guid.NewGuid().ToString("N");
            var data = JsonSerializer.Serialize(new
            {
                orderId = "order." + token.Substring(0, 16),
                packageName,
                productId,
                purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                purchaseState = 0,
                developerPayload,
                purchaseToken = token
            });
            var signature = Convert.ToBase64String(key.SignData(Encoding.UTF8.GetBytes(data), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));
            purchase = new OwnedPurchase(packageName, productId, token, data, signature);
            lock (sync)
                owned.Add(purchase);
            return true;
        }

        internal static bool Consume(string packageName, string purchaseToken)
        {
            lock (sync)
                return owned.RemoveAll(p => p.PackageName == packageName && p.Token == purchaseToken) > 0;
        }
    }
}
