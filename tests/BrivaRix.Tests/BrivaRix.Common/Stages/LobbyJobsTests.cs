using System;
using System.Globalization;
using System.Linq;
using Android.Views;
using BrivaRix.Common;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;
using Evtero;
using Evtero.Scene;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using Slots.Common.Machines;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common.Stages
{
    /// <summary>
    /// What a player does from the lobby, on a phone against the game server stand-in: the lobby
    /// itself, its bonuses, offers and tutorial.
    /// </summary>
    [Collection("Whole game")]
    public class LobbyJobsTests
    {
        /// <summary>
        /// A new guest's lobby: once the welcome and the daily bonus are done, the personal offers
        /// the lobby switched on bring the server's login offer; the first page holds the server's
        /// marketing banner.
        /// </summary>
        [Fact]
        public void AGuestsLobbyShowsTheLoginOfferAndTheMarketingBanner()
        {
            using (var phone = new Phone())
            {
                var lobby = phone.LogIn();
                phone.PassTheWelcome();

                Assert.NotNull(((LobbyScreen)lobby.Screen).MarketingAreaHolder);
            }
        }

        /// <summary>
        /// The bottom panel's hourly bonus is ready for a new player; collected, the server pays
        /// it and counts it, and the lobby's balance is the server's.
        /// </summary>
        [Fact]
        public void TheHourlyBonusCollectedInTheBottomPanelIsPaid()
        {
            using (var phone = new Phone())
            {
                phone.LogIn();
                phone.PassTheWelcome();
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                var before = player.Coins;

                phone.TapInBottomPanel("CollectButton");
                phone.WaitUntil(() => player.HourlyCounter == 1 && session.CurrentCoins == player.Coins);

                Assert.True(player.Coins > before);
            }
        }

        /// <summary>
        /// After four hourly bonuses the bottom panel offers the super bonus: its wheel spins on the
        /// server, and what it won is paid and comes to the lobby's balance; each of its panels shows
        /// only when due, the paid re-spin with the server's price.
        /// </summary>
        [Fact]
        public void TheSuperBonusWheelDueAfterFourHourlyBonusesPays()
        {
            using (var phone = new Phone())
            {
                phone.WaitForStage<PreLobbyStage>();
                phone.Tap("GuestBtn");
                phone.WaitForStage<LobbyStage>();
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                player.HourlyCounter = 4;
                phone.PassTheWelcome();
                var before = player.Coins;

                phone.TapInBottomPanel("CollectButton");
                // Each panel shows only when the wheel's screen says so: at first PLAY and X alone.
                SceneObject wheel = null;
                phone.WaitUntil(() => (wheel = Phone.Top()).FindById<SceneObject>("BigCircle") != null);
                Func<string, bool> shows = id => Phone.Shown(wheel.FindById<SceneObject>(id));
                Assert.Equal(new[] { true, true, false, false, false, false },
                    new[] { "PlayBtn", "CloseBtn", "NoThanksBtn", "SpinNowBtn", "CollectBtn", "AgainBtn" }.Select(shows));
                phone.Tap("PlayBtn");
                phone.Tap("CollectBtn");
                Assert.False(shows("PlayBtn"));
                // The first wheel's info, then the paid re-spin, with its price, declined twice.
                phone.Tap("OkBtn");
                phone.WaitUntil(() => Phone.Text("SpineAgainBtnTxt") == string.Format("SPIN AGAIN FOR ${0}",
                    GameServer.LobbyMethods.Products(GameServerStandIn.World).Single(p => p.ProductId == "sbr_respin").Cost));
                Assert.True(shows("NoThanksBtn"));
                Assert.False(shows("CloseBtn"));
                phone.Tap("NoThanksBtn");
                phone.Tap("CloseBtn");
                phone.WaitUntil(() => player.HourlyCounter == 0 && session.CurrentCoins == player.Coins);

                Assert.True(player.Coins > before);
            }
        }

        /// <summary>
        /// The login offer closed still runs: the top panel's sale button shows it again, with the
        /// coins and price the server gave it.
        /// </summary>
        [Fact]
        public void TheRunningOfferComesBackFromTheTopPanelsSaleButton()
        {
            using (var phone = new Phone())
            {
                phone.LogIn();
                phone.PassTheWelcome();
                var offer = phone.Resolve<PersonalOffersService>().ActiveGameOffer.Offer;

                phone.Tap("SaleBtn");
                string coins = null, price = null;
                phone.WaitUntil(() =>
                {
                    var top = Phone.Top();
                    coins = top.FindById<TextSceneObject>("CoinsText")?.Text;
                    price = top.FindById<TextSceneObject>("PriceText")?.Text;
                    return coins != null;
                });

                Assert.Equal(((long)offer.offerCoinsAmount).ToString("#,0", CultureInfo.InvariantCulture), coins);
                Assert.Equal("$" + offer.offerCoinsCost.ToString(CultureInfo.InvariantCulture), price);
            }
        }

        /// <summary>
        /// The top panel's rewards button opens Total Reward: with no loyalty account on the
        /// phone, the game's own popup tells of it.
        /// </summary>
        [Fact]
        public void TheTopPanelsRewardsButtonOpensTotalReward()
        {
            using (var phone = new Phone())
            {
                phone.LogIn();
                phone.PassTheWelcome();

                phone.Tap("LeftBtn");
                phone.Tap("OkBtn");

                phone.WaitUntil(() => Phone.Top().FindById<SceneObject>("SaleBtn") != null);
            }
        }

        /// <summary>
        /// MANAGE MACHINES: a downloaded machine held in the lobby asks, by its name, to be removed;
        /// confirmed, its package leaves the phone and its icon offers the download again.
        /// </summary>
        [Fact]
        public void AMachineHeldInTheLobbyIsRemovedFromThePhone()
        {
            using (var phone = new Phone())
            {
                var lobby = phone.LogIn();
                phone.PassTheWelcome();
                phone.DownloadMachine(lobby, 38);
                var package = phone.Resolve<UserSettings>().GetPackageLocalFileName("machine_38.zip");
                Assert.True(phone.Resolve<IStorage>().FileExists(package));

                phone.Tap(lobby, "Game38", hold: true);
                phone.WaitUntil(() => Phone.Top().FindById<TextSceneObject>("MachineName")?.Text == "Lucky Sevens");
                phone.Tap("RemoveBtn");

                phone.WaitUntil(() => lobby.Screen.SceneObject.FindAllById<SceneObject>("Game38")
                    .Any(icon => Phone.Shown(icon) && icon.FindById<SceneObject>("DownloadIcon") != null));
                Assert.False(phone.Resolve<IMachineManager>().IsDownloaded(38));
                Assert.False(phone.Resolve<IStorage>().FileExists(package));
            }
        }
    }
}
