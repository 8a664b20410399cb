using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using BrivaRix.Tests.BrivaRix.Common;
using Com.Android.Vending.Billing;
using Slots.Android;
using Slots.Android.Payments;
using Slots.Common;
using Slots.Common.Events;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;
using Xunit;

namespace BrivaRix.Tests.Payments
{
    /// <summary>
    /// The store's state is static: its tests run one at a time, and apart from the other tests
    /// (the game server's maintenance switch is shared too).
    /// </summary>
    [CollectionDefinition("Play billing", DisableParallelization = true)]
    public class PlayBillingCollection
    {
    }

    /// <summary>
    /// Buying coins as the game does: 007's PaymentService over 013's GooglePurchaseService over
    /// 014's PlayBillingService, as the bootstrapper joins them, with a guest logged in to the game
    /// server stand-in and Play's billing service stand-in on the device only where a test puts it.
    /// </summary>
    [Collection("Play billing")]
    public class PaymentServiceTests : IDisposable
    {
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(20);

        readonly GameActivity activity = new GameActivity();
        readonly RSA storeKey = RSA.Create(2048);
        readonly ServerLayerTests.Device device;
        readonly string storageName = "payments-" + Guid.NewGuid().ToString("N");
        CoinsCurrencyInfo pack;

        public PaymentServiceTests()
        {
            _ = GameServerStandIn.World;
            _ = AndroidDataFolder.Folder;
            device = new ServerLayerTests.Device();
        }

        public void Dispose()
        {
            PurchaseValidator.ConfirmPaymentShouldFail = false;
            InAppBillingService.Uninstall();
            storeKey.Dispose();
        }

        /// <summary>
        /// The store charges for the price page's package, the server credits its coins, and the
        /// store is told the purchase is delivered.
        /// </summary>
        [Fact]
        public async Task APurchaseRunsThroughTheStoreAndTheServerCreditsIt()
        {
            var payments = await Start(true, Convert.ToBase64String(storeKey.ExportSubjectPublicKeyInfo()));
            var purchased = false;
            payments.Purchased += () => purchased = true;
            InAppBillingService.QueuePurchase(pack.productId, storeKey);

            var payment = await Buy(payments);
            Assert.Equal(PaymentStatusV2.Success, payment.Status);
            Assert.True(purchased);
            Assert.Equal("2.99", payment.ProductCostInStore);
            Assert.Equal(StandInCoins + pack.quantityWithDiscount, await Balance());
            Assert.Null(await activity.Billing.FindPurchase(pack.productId));
            Assert.False(payments.IsNeedRestore(device.Session.SessionInfo.userDbId));
        }

        /// <summary>
        /// With no billing service on the device the purchase ends in BillingUnavailable, the
        /// error the purchase popup shows (update Google Play), and nothing is credited.
        /// </summary>
        [Fact]
        public async Task BuyingCoinsWithBillingUnavailableEndsInTheErrorThePopupShows()
        {
            var payments = await Start(false, string.Empty);

            var payment = await Buy(payments);
            Assert.Equal(PaymentStatusV2.Error, payment.Status);
            Assert.Equal(PaymentError.BillingUnavailable, payment.Error);
            Assert.Equal(StandInCoins, await Balance());
        }

        /// <summary>
        /// The store sells, but the game is built with no key to verify the store's signature (as
        /// the bootstrapper builds it): the purchase fails and no coins are credited.
        /// </summary>
        [Fact]
        public async Task WithATestsPurchaseButNoValidSignatureNoCoinsAreCredited()
        {
            var payments = await Start(true, string.Empty);
            InAppBillingService.QueuePurchase(pack.productId, storeKey);

            var payment = await Buy(payments);
            Assert.Equal(PaymentStatusV2.Error, payment.Status);
            Assert.Equal(PaymentError.InternalError, payment.Error);
            Assert.Equal(StandInCoins, await Balance());
            Assert.False(payments.IsNeedRestore(device.Session.SessionInfo.userDbId));
        }

        /// <summary>
        /// A purchase whose server answer is lost is kept on the device and credited by a later
        /// restore, which reports the package it bought.
        /// </summary>
        [Fact]
        public async Task APurchaseWhoseAnswerIsLostIsKeptAndRestoredLater()
        {
            var key = Convert.ToBase64String(storeKey.ExportSubjectPublicKeyInfo());
            var payments = await Start(true, key);
            InAppBillingService.QueuePurchase(pack.productId, storeKey);
            PurchaseValidator.ConfirmPaymentShouldFail = true;

            var payment = await Buy(payments);
            Assert.Equal(PaymentError.EmptyPaymentResult, payment.Error);
            Assert.Equal(StandInCoins, await Balance());
            PurchaseValidator.ConfirmPaymentShouldFail = false;

            var restored = new Restored();
            device.Events.AddListener(restored);
            var userDbId = device.Session.SessionInfo.userDbId;
            var later = NewPaymentService(activity.Billing);
            Assert.True(later.IsNeedRestore(userDbId));
            await device.Run(later.Restore(userDbId));
            Assert.Equal(pack.quantityWithDiscount, Assert.IsType<CoinsCurrencyInfo>(restored.Event.Cost).quantityWithDiscount);
            Assert.Equal(ProductType.CoinsPack, restored.Event.PaymentInfo.ProductType);
            Assert.False(later.IsNeedRestore(userDbId));
            Assert.Equal(StandInCoins + pack.quantityWithDiscount, await Balance());
            Assert.Null(await activity.Billing.FindPurchase(pack.productId));
        }

        const long StandInCoins = GameServer.World.GuestStartCoins;

        async Task<PaymentService> Start(bool storeOnDevice, string appKey)
        {
            await device.LogInAsGuest();
            pack = (await device.Run(device.Lobby.GetCurrencyCostsAsync(device.Session.ClientType))).GetCurrencyInfos<CoinsCurrencyInfo>()[0];
            if (storeOnDevice)
            {
                InAppBillingService.Install();
                InAppBillingService.AddProduct(pack.productId, "Coins", "A pile of coins", 2990000, "USD");
            }
            activity.Billing = new PlayBillingService(activity, appKey);
            var payments = NewPaymentService(activity.Billing);
            Assert.Equal(storeOnDevice, await payments.Initialize().WaitAsync(Timeout));
            return payments;
        }

        PaymentService NewPaymentService(IPlayBillingService billing)
        {
            return new PaymentService(device.Lobby, new PurchaseValidator(device.Uris), new PaymentStorage(new SettingsStorage(activity, storageName)),
                new GooglePurchaseService(billing), device.Events, device);
        }

        Task<PaymentInfo> Buy(PaymentService payments)
        {
            return device.Run(payments.Buy(ProductType.CoinsPack, pack, TransactionSource.LobbyTopPanel, PaymentType.Regular,
                device.Session.ClientType, device.Session.SessionInfo.userDbId)).WaitAsync(Timeout);
        }

        async Task<long> Balance()
        {
            return (await device.Run(device.Lobby.GetUserInfoAsync())).userInfo.balance;
        }

        sealed class Restored : IListener<PurchaseRestoredEvent>
        {
            public PurchaseRestoredEvent Event;

            public void Handle(PurchaseRestoredEvent message)
            {
                Event = message;
            }
        }

        /// <summary>Hands purchase results to the billing service, as the game's activity does.</summary>
        internal sealed class GameActivity : Activity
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
