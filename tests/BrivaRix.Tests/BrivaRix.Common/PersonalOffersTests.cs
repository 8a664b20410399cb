using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;
using BrivaRix.Tests.Payments;
using Com.Android.Vending.Billing;
using Slots.Android;
using Slots.Android.Payments;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.PersonalOffers;
using Slots.Common.Network;
using Slots.Common.Payments;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common
{
    /// <summary>
    /// Personal offers as the game joins them: the offers service over the lobby service with
    /// a guest logged in to the game server stand-in, and the offer bought through the store and
    /// the server as the offer's sub-stage buys it.
    /// </summary>
    [Collection("Play billing")]
    public class PersonalOffersTests : IDisposable
    {
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(20);

        readonly PaymentServiceTests.GameActivity activity = new PaymentServiceTests.GameActivity();
        readonly RSA storeKey = RSA.Create(2048);
        readonly ServerLayerTests.Device device;

        public PersonalOffersTests()
        {
            _ = GameServerStandIn.World;
            _ = AndroidDataFolder.Folder;
            device = new ServerLayerTests.Device();
        }

        public void Dispose()
        {
            InAppBillingService.Uninstall();
            storeKey.Dispose();
        }

        /// <summary>
        /// A trigger starts the player's offer on the server and shows it, running for the server's
        /// time (the top panel's timer too); no other offer comes during the cooldown, not even
        /// asked for; buying it runs through the store and the server, which credits its coins once
        /// and then no longer runs it.
        /// </summary>
        [Fact]
        public async Task ATriggeredOfferRunsItsTimeIsBoughtThroughTheServerAndNoOtherComesInTheCooldown()
        {
            await device.LogInAsGuest();
            var offers = new PersonalOffersService(device.Lobby, device.Session, new PlainFacade(), new PersonalOffersCooldownController());
            var changes = new List<ActiveOfferChangedEvent>();
            offers.ActiveOfferChanged += e => { changes.Add(e); return Task.CompletedTask; };
            Assert.True(await device.Run(offers.Initialize(true)));

            Assert.True(await device.Run(offers.TriggerOfferAsync(TriggerType.Login)));
            var offer = offers.ActiveGameOffer;
            Assert.True(Assert.Single(changes).ShowPopup);
            Assert.Same(offer, changes[0].GameOffer);
            Assert.InRange(offer.EndTime, DateTime.Now + GameServer.OfferMethods.Duration - TimeSpan.FromSeconds(5), DateTime.Now + GameServer.OfferMethods.Duration);
            Assert.Equal(offer.EndTime, device.Session.PersonalOfferEndTime);

            var posts = device.Posts;
            Assert.False(await device.Run(offers.TriggerOfferAsync(TriggerType.ReturnToLobby)));
            Assert.Equal(posts, device.Posts);

            InAppBillingService.Install();
            InAppBillingService.AddProduct(offer.Offer.mobileProductID, "Offer", "A personal offer", 4990000, "USD");
            InAppBillingService.QueuePurchase(offer.Offer.mobileProductID, storeKey);
            activity.Billing = new PlayBillingService(activity, Convert.ToBase64String(storeKey.ExportSubjectPublicKeyInfo()));
            var payments = new PaymentService(device.Lobby, new PurchaseValidator(device.Uris),
                new PaymentStorage(new SettingsStorage(activity, "offers-" + Guid.NewGuid().ToString("N"))),
                new GooglePurchaseService(activity.Billing), device.Events, device);
            Assert.True(await payments.Initialize().WaitAsync(Timeout));

            var transaction = await device.Run(offers.PurchaseOffer(offer.offerId));
            var payment = await device.Run(payments.Buy(ProductType.PersonalOffer, transaction, offer.Offer.mobileProductID,
                device.Session.SessionInfo.userDbId)).WaitAsync(Timeout);
            Assert.Equal(PaymentStatusV2.Success, payment.Status);
            offers.OnActiveOfferHide(true);
            Assert.Null(offers.ActiveGameOffer);
            Assert.Null(changes[changes.Count - 1].GameOffer);
            Assert.Equal(GameServer.World.GuestStartCoins + (long)offer.Offer.offerCoinsAmount,
                (await device.Run(device.Lobby.GetUserInfoAsync())).userInfo.balance);
            Assert.Equal(-1, await device.Run(offers.PurchaseOffer(offer.offerId)));
        }

        sealed class PlainFacade : RequestFacadeBase
        {
        }
    }
}
