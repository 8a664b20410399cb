using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using BrivaRix.Common;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;
using Evtero;
using Evtero.Scene;
using Slots.Android.Payments;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using Slots.Common.Payments;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common.Stages
{
    /// <summary>
    /// Purchases, reminders, the game's troubles and its developer tools, followed from the lobby
    /// as the player goes, on a phone without Play's billing or with it as the launcher installs
    /// it, where nobody pays.
    /// </summary>
    [Collection("Whole game")]
    public class PurchaseJobsTests
    {
        /// <summary>
        /// The top panel's buy button opens the store's popup with the server's coin packs; buying
        /// one on a phone without Play's billing ends in the popup that asks to update Google Play,
        /// and the player's coins stay as they were, on the phone and on the server.
        /// </summary>
        [Fact]
        public void BuyingCoinsFromTheLobbyWithoutPlaysBillingCreditsNothing()
        {
            using (var phone = new Phone())
            {
                phone.LogIn();
                var session = phone.Resolve<GameSession>();
                phone.PassTheWelcome();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                var before = player.Coins;

                phone.Tap("BuyBtn");
                phone.Tap("BuyCoinsBtn");
                phone.WaitUntil(() => Title() == Localization.Get("UpdateGooglePlayStore"));
                phone.Tap("OkBtn");
                phone.Tap("CloseBtn");
                phone.WaitUntil(() => Phone.Top()?.FindById<SceneObject>(FastString.Make("BuyBtn")) != null);

                Assert.Equal(before, player.Coins);
                Assert.Equal(before, session.CurrentCoins);
            }
        }

        /// <summary>
        /// The message the lobby shows after the daily bonus offers coins: its OK buys them as BUY
        /// does, so on a phone without Play's billing it ends in the popup that asks to update
        /// Google Play, and the player's coins stay as they were.
        /// </summary>
        [Fact]
        public void TheLobbysMessageBuysItsCoinsAsBuyDoes()
        {
            using (var phone = new Phone())
            {
                phone.LogIn();
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                phone.Tap("CollectBtn");
                phone.Tap("SpinButton");
                phone.Tap("CollectCheckbox");
                phone.Tap("OkBtn");
                phone.WaitUntil(() => Title() == Localization.Get("UpdateGooglePlayStore"));
                var before = player.Coins;
                phone.Tap("OkBtn");
                phone.WaitUntil(() => Phone.Top()?.FindById<SceneObject>(FastString.Make("BuyBtn")) != null);

                Assert.Equal(before, player.Coins);
                Assert.Equal(before, session.CurrentCoins);
            }
        }

        /// <summary>
        /// Machines above the player's level can be unlocked with money: UNLOCK on an icon opens
        /// its offer, whose UNLOCK shows the server's price and ends, on a phone without Play's billing, in the popup that asks
        /// to update Google Play; that and the offer closed, the lobby is as it was (its top
        /// panel's BUY opens the store), and the next machine's UNLOCK goes the same way.
        /// </summary>
        [Fact]
        public void MachinesNotUnlockedWithoutPlaysBillingLeaveTheLobbyAsItWas()
        {
            using (var phone = new Phone())
            {
                var lobby = phone.LogIn();
                phone.PassTheWelcome();

                foreach (var machine in new[] { "Game57", "Game53" })
                {
                    phone.Tap(() => lobby.Screen.SceneObject, machine);
                    var cost = GameServer.LobbyMethods.Products(GameServerStandIn.World).Single(p => p.ProductId == "unlock_" + machine.Substring(4)).Cost;
                    phone.WaitUntil(() => Phone.Text("BtnName") == string.Format("UNLOCK FOR ${0}", cost));
                    phone.Tap("UnlockGameBtn");
                    phone.WaitUntil(() => Title() == Localization.Get("UpdateGooglePlayStore"));
                    phone.Tap("OkBtn");
                    phone.Tap("CloseBtn");
                    phone.Tap("BuyBtn");
                    phone.Tap("CloseBtn");
                }
            }
        }

        /// <summary>
        /// On a phone with Play's billing as the launcher installs it, the top panel's 2X opens the
        /// double-XP offer with the server's price (and no purchase bonus of status points, as total
        /// rewards are off); its BUY opens the store's buy screen for the
        /// product at that price, the buyer leaves without paying, and with the offer closed the
        /// player has no double XP.
        /// </summary>
        [Fact]
        public void TheDoubleXpOfferOpensWithItsPriceAndItsBuyEndsUnpaid()
        {
            using (var phone = new Phone(playStore: true))
            {
                phone.LogIn();
                var session = phone.Resolve<GameSession>();
                phone.PassTheWelcome();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];

                phone.Tap("DoubleXPBtn");
                phone.WaitUntil(() => Phone.Top()?.FindById<TextSceneObject>(FastString.Make("PriceText"))?.Text == "$2.99");
                Assert.False(phone.OnGameThread(() => Phone.Shown(Phone.Top().FindById<SceneObject>(FastString.Make("StatusPointsText")))));
                phone.Tap("CollectBtn");
                var store = phone.Resolve<IPlayBillingService>();
                phone.WaitUntil(() => store.GetPriceInStore("xp_multiplier") == "2.99");
                phone.Tap("CloseBtn");
                phone.WaitUntil(() => Phone.Top()?.FindById<SceneObject>(FastString.Make("BuyBtn")) != null);

                Assert.False(player.Paying);
                Assert.True(player.XpMultiplierEnd < DateTime.UtcNow);
            }
        }

        /// <summary>
        /// The lobby learns when the next hourly bonus is due; the player leaves the game (the
        /// activity pauses) and the phone shows the bonus reminder when it is due; the player
        /// comes back to the lobby.
        /// </summary>
        [Fact]
        public void LeftInTheLobbyThePhoneRemindsOfTheNextHourlyBonus()
        {
            using (var phone = new Phone())
            {
                phone.LogIn();
                var session = phone.Resolve<GameSession>();
                // Due soon: the lobby's bonus panel loads it once the daily bonus is done.
                GameServerStandIn.World.Users[session.SessionInfo.userDbId].HourlyReadyAt = DateTime.UtcNow.AddSeconds(10);
                phone.PassTheWelcome();

                phone.Activity.PerformPause();
                var reminded = Reminder(phone.Activity, "Collect Your Bonus", TimeSpan.FromSeconds(30));
                phone.Activity.PerformResume();
                Assert.NotNull(reminded);

                // Back in the lobby, which reloads its bonus, games and messages, and answers.
                phone.WaitUntil(() => !phone.Stages.Paused);
                phone.Tap("BuyBtn");
                phone.Tap("CloseBtn");
            }
        }

        /// <summary>
        /// The server goes into maintenance while the player is in the lobby: the lobby's next
        /// call (the store's prices) brings the maintenance popup; once the server is back, its
        /// retry checks the maintenance page and the call goes through to the store's popup.
        /// </summary>
        [Fact]
        public void AMaintenanceMetInTheLobbyWaitsForTheServerAndGoesOn()
        {
            using (var phone = new Phone())
            {
                phone.LogIn();
                phone.PassTheWelcome();
                var world = GameServerStandIn.World;
                try
                {
                    world.Maintenance = true;
                    phone.Tap("BuyBtn");
                    phone.WaitUntil(() => Phone.Top()?.FindById<SceneObject>(FastString.Make("RetryBtn")) != null);
                }
                finally
                {
                    world.Maintenance = false;
                }
                phone.Tap("RetryBtn");
                phone.Tap("CloseBtn");
                phone.WaitUntil(() => Phone.Top()?.FindById<SceneObject>(FastString.Make("BuyBtn")) != null);
            }
        }

        /// <summary>
        /// The developer's service menu: a long touch in the screen's top left corner opens it
        /// over the lobby, and its payment box makes the server's answers to purchases fail (to
        /// try their restore).
        /// </summary>
        [Fact]
        public void ALongTouchInTheCornerOpensTheServiceMenu()
        {
            using (var phone = new Phone())
            {
                phone.LogIn();
                phone.PassTheWelcome();
                try
                {
                    phone.OpenTheServiceMenu();
                    phone.Tap("PaymentFailedCheckbox");
                    phone.WaitUntil(() => PurchaseValidator.ConfirmPaymentShouldFail);
                    phone.Tap("CloseBtn");
                    phone.WaitUntil(() => Phone.Top()?.FindById<SceneObject>(FastString.Make("BuyBtn")) != null);
                }
                finally
                {
                    PurchaseValidator.ConfirmPaymentShouldFail = false;
                }
            }
        }

        /// <summary>The reminder of the title once the phone shows it; null when it did not in time.</summary>
        static Notification Reminder(Context context, string title, TimeSpan timeout)
        {
            var notifications = (NotificationManager)context.GetSystemService(Context.NotificationService);
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed < timeout)
            {
                var shown = notifications.GetShown(1);
                if (shown != null && shown.Extras.GetString(Notification.ExtraTitle) == title)
                    return shown;
                Thread.Sleep(50);
            }
            return null;
        }

        static string Title()
        {
            return Phone.Top()?.FindById<TextSceneObject>(FastString.Make("title"))?.Text;
        }
    }
}
