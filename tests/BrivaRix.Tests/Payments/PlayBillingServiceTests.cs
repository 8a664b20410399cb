using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Com.Android.Vending.Billing;
using Slots.Android.Payments;
using Xunit;

namespace BrivaRix.Tests.Payments
{
    /// <summary>
    /// The Play billing client as the game's purchase service drives it, against the billing
    /// service stand-in, which is on the device only where a test installs it.
    /// </summary>
    [Collection("Play billing")]
    public class PlayBillingServiceTests : IDisposable
    {
        const string Coins = "coins_100";
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        readonly GameActivity activity = new GameActivity();

        public void Dispose()
        {
            InAppBillingService.Uninstall();
        }

        [Fact]
        public async Task WithoutPlaysBillingServiceBillingIsUnavailable()
        {
            IPlayBillingService billing = new PlayBillingService(activity, string.Empty);

            Assert.False(await billing.Initialize().WaitAsync(Timeout));
            Assert.False(billing.Available);
        }

        [Fact]
        public async Task APurchaseSignedWithTheAppsKeyIsReturnedFoundAndConsumed()
        {
            using (var key = RSA.Create(2048))
            {
                var billing = await Connect(Convert.ToBase64String(key.ExportSubjectPublicKeyInfo()));
                InAppBillingService.QueuePurchase(Coins, key);

                var response = await billing.PurchaseProduct(Coins, "42").WaitAsync(Timeout);
                Assert.Equal(ResponseCode.BILLING_RESPONSE_RESULT_OK, response.ResponseCode);
                Assert.Equal(Coins, response.Purchase.ProductId);
                Assert.Equal("42", response.Purchase.DeveloperPayload);
                Assert.Equal("2.99", billing.GetPriceInStore(Coins));

                var owned = await billing.FindPurchase(Coins);
                Assert.Equal(response.Purchase.PurchaseToken, owned.PurchaseToken);
                Assert.Equal(ResponseCode.BILLING_RESPONSE_RESULT_OK, await billing.ConsumePurchase(owned));
                Assert.Null(await billing.FindPurchase(Coins));
            }
        }

        [Theory]
        [InlineData(false)] // the key the game is built with: empty
        [InlineData(true)] // a key, but the store signed with another
        public async Task APurchaseWhoseSignatureDoesNotVerifyIsNeitherReturnedNorFound(bool appHasKey)
        {
            using (var appKey = RSA.Create(2048))
            using (var storeKey = RSA.Create(2048))
            {
                var billing = await Connect(appHasKey ? Convert.ToBase64String(appKey.ExportSubjectPublicKeyInfo()) : string.Empty);
                InAppBillingService.QueuePurchase(Coins, storeKey);

                var response = await billing.PurchaseProduct(Coins, "42").WaitAsync(Timeout);
                Assert.Equal(ResponseCode.BILLING_RESPONSE_RESULT_ERROR, response.ResponseCode);
                Assert.Null(response.Purchase);
                Assert.Null(await billing.FindPurchase(Coins));
            }
        }

        [Fact]
        public async Task ABuyerWhoDoesNotPayCancels()
        {
            var billing = await Connect(string.Empty);

            var response = await billing.PurchaseProduct(Coins, "42").WaitAsync(Timeout);
            Assert.Equal(ResponseCode.BILLING_RESPONSE_RESULT_USER_CANCELED, response.ResponseCode);
            Assert.Null(response.Purchase);
        }

        async Task<IPlayBillingService> Connect(string appKey)
        {
            InAppBillingService.Install();
            InAppBillingService.AddProduct(Coins, "100 coins", "A pile of coins", 2990000, "USD");
            var billing = new PlayBillingService(activity, appKey);
            activity.Billing = billing;
            Assert.True(await billing.Initialize().WaitAsync(Timeout));
            return billing;
        }

        /// <summary>Hands purchase results to the billing service, as the game's activity does.</summary>
        sealed class GameActivity : Activity
        {
            public IPlayBillingService Billing;

            public override string PackageName
            {
                get { return "com.example.slots"; }
            }

            protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
            {
                Billing.HandleActivityResult(requestCode, resultCode, data);
            }
        }
    }
}
