using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Android.Views;
using BrivaRix.Common;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;
using Evtero;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using GameServer;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common.Stages
{
    /// <summary>
    /// The social jobs from the lobby, on a phone against the game server stand-in: the player Ann
    /// (a guest, or the Facebook user of this test's user file, with her friend Bob) opens gifts,
    /// friends, contests, settings, shares and follows links.
    /// </summary>
    [Collection("Whole game")]
    public class SocialJobsTests : IDisposable
    {
        readonly string userFile = Path.Combine(Path.GetTempPath(), "facebook-user-" + Guid.NewGuid().ToString("N") + ".json");
        readonly World world = GameServerStandIn.World;
        readonly string annId = "ann" + Guid.NewGuid().ToString("N");
        readonly string bobId = "bob" + Guid.NewGuid().ToString("N");

        public SocialJobsTests()
        {
            // Each phone is a new device: no Facebook session is open on it.
            Xamarin.Facebook.Session.ActiveSession = null;
            Environment.SetEnvironmentVariable("FACEBOOK_USER_FILE", userFile);
            File.WriteAllText(userFile, "{ \"id\": \"" + annId + "\", \"first_name\": \"Ann\", \"last_name\": \"Lee\", \"email\": \"ann@example.com\"," +
                " \"friends\": [ { \"id\": \"" + bobId + "\", \"name\": \"Bob Ray\" } ], \"invitable_friends\": [ { \"id\": \"inv1\", \"name\": \"Cid Dunn\" } ] }");
        }

        public void Dispose()
        {
            Xamarin.Facebook.Session.ActiveSession = null;
            File.Delete(userFile);
            File.Delete(userFile + ".token");
        }

        /// <summary>Ann's Facebook account, as the server knows it from an earlier phone.</summary>
        User Ann()
        {
            var ann = world.NewUser(null, annId);
            ann.FirstName = "Ann";
            return ann;
        }

        User Bob()
        {
            var bob = world.NewUser(null, bobId);
            bob.FirstName = "Bob";
            bob.LastName = "Ray";
            return bob;
        }

        /// <summary>
        /// Logs in (the guest or Facebook button) and goes through the lobby's welcome.
        /// </summary>
        static LobbyStage Lobby(Phone phone, string login, bool newPlayer)
        {
            var lobby = phone.LogIn(login);
            Welcome(phone, newPlayer);
            return lobby;
        }

        /// <summary>
        /// A new player's welcome, the daily bonus wheel collected as it offers, the in-app
        /// message and the login offer closed; then the lobby is the player's.
        /// </summary>
        static void Welcome(Phone phone, bool newPlayer)
        {
            phone.PassTheWelcome(newPlayer);
            phone.WaitUntil(() => Phone.Top().FindById<SceneObject>("BuyBtn") != null);
        }

        /// <summary>
        /// Touches whichever of the buttons the top object shows (the first of them named), until
        /// done: for popups that come in no fixed order.
        /// </summary>
        static void TapThrough(Phone phone, Func<bool> done, params string[] ids)
        {
            string id = null;
            while (!phone.OnGameThread(done))
            {
                phone.WaitUntil(() => done() || (id = ids.FirstOrDefault(i => Phone.Top() != null && Phone.Top().FindById<Button>(i) is Button b && b.IsTouchable && Phone.Shown(b))) != null);
                if (!phone.OnGameThread(done))
                    phone.Tap(id);
            }
        }

        /// <summary>
        /// Bob's gift of coins is collected and given back from the gifts popup, then the
        /// compensation bonus the server holds for Ann; both reach her balance, here and there.
        /// </summary>
        [Fact]
        public void GiftsAreCollectedGivenBackAndTheCompensationCollected()
        {
            var ann = Ann();
            var bob = Bob();
            var gift = world.NewCoupon(bob, 1, 1000, false);
            gift.Receivers.Add(annId);
            gift.MaxCollects = 1;
            world.AddBonus(ann, "COMPENSATION", 700);
            using (var phone = new Phone())
            {
                Lobby(phone, "FacebookBtn", false);
                var session = phone.Resolve<GameSession>();
                var before = ann.Coins;

                phone.TapInBottomPanel("GiftsBtn");
                phone.Tap("ListItemBtn");
                phone.WaitUntil(() => world.Coupons.Values.Any(k => k.Sender == ann && k.Receivers.Contains(bobId))
                    && Phone.Top().FindAllById<Button>("CollectOnlyBtn").Count(Phone.Shown) == 1);
                phone.Tap("CollectOnlyBtn");
                phone.WaitUntil(() => session.CurrentCoins == before + 1700);

                Assert.Equal(before + 1700, ann.Coins);
                Assert.Empty(ann.Bonuses);
            }
        }

        /// <summary>
        /// Bob's gift of free spins, collected from the gifts popup, has Ann choose a machine; there
        /// the gift's spins are told, play by themselves for free and end with their total, which
        /// her balance holds, here and on the server.
        /// </summary>
        [Fact]
        public void AFriendsGiftOfFreeSpinsIsCollectedAndPlayedOnTheMachineChosen()
        {
            var ann = Ann();
            var gift = world.NewCoupon(Bob(), 2, CouponMethods.GiftValue(2, ann), false);
            gift.Receivers.Add(annId);
            gift.MaxCollects = 1;
            using (GameServerStandIn.DrawsAt(13))
            using (var phone = new Phone())
            {
                var lobby = Lobby(phone, "FacebookBtn", false);
                var session = phone.Resolve<GameSession>();

                phone.TapInBottomPanel("GiftsBtn");
                phone.Tap("ListItemBtn");
                phone.WaitUntil(() => ann.FreeSpins == 5);
                phone.Tap("CloseBtn");
                var coins = ann.Coins;
                phone.OpenMachine<global::BrivaRix.Common.Stages.Slot.SlotStage>(lobby, 38);
                TapThrough(phone, () => Phone.Text("freeSpins") == "5", "CloseBtn");
                TapThrough(phone, () => Phone.Text("freespins_indicator") == "FREE SPINS: 4", "StartBtn", "CloseBtn");
                phone.WaitUntil(() => Phone.Text("spinsWin_text") == "5");

                Assert.Equal("550", Phone.Text("totalwin_text"));
                Assert.Equal(coins + 5 * 110, ann.Coins);
                Assert.Equal(ann.Coins, session.CurrentCoins);
                Assert.Equal(0, ann.FreeSpins);
            }
        }

        /// <summary>
        /// The running contest Ann plays in stands in the lobby with its prize pool, its
        /// players and its time left, and the friends popup's leaderboard lists the best players.
        /// </summary>
        [Fact]
        public void TheLobbyShowsTheRunningContestAndTheLeaderboardItsLeaders()
        {
            var ann = Ann();
            var bob = Bob();
            bob.Experience = World.LevelStart(90);
            var contest = Contests.InstanceId(Contests.HourOf(DateTime.UtcNow), 0);
            lock (world.Contests.Scores)
            {
                if (!world.Contests.Scores.ContainsKey(contest))
                    world.Contests.Scores[contest] = new System.Collections.Generic.Dictionary<long, double>();
                world.Contests.Scores[contest][ann.DbId] = 5000;
            }
            using (var phone = new Phone())
            {
                var lobby = Lobby(phone, "FacebookBtn", false);
                // The contest runs until the hour ends: its time counts down in milliseconds.
                Thread.Sleep(4000);
                var tiles = phone.OnGameThread(() => lobby.Screen.SceneObject.FindAllById<TextSceneObject>("PrizeText").Where(Phone.Shown).Select(t => t.Text).ToList());

                phone.TapInBottomPanel("RightBtn");
                phone.Tap("LeaderBoardInsetBtn");
                string leader = null;
                phone.WaitUntil(() => (leader = Phone.Top().FindAllById<TTFSceneObject>("NameText").Where(Phone.Shown)
                    .OrderBy(n => n.Model.WorldPosition.Y).Select(n => n.Text).FirstOrDefault()) != null);

                Assert.Equal(new[] { "$100K" }, tiles);
                Assert.Equal("Bob Ray", leader);
            }
        }

        /// <summary>
        /// A guest restores an older account with the token it was sent, logs in as that
        /// player, connects to Facebook from the settings and logs out from them.
        /// </summary>
        [Fact]
        public void SettingsRestoreAnAccountConnectToFacebookAndLogOut()
        {
            var ann = Ann();
            var old = world.NewUser("old-" + annId, null);
            var token = new Random().Next(100000000, 999999999).ToString();
            world.RestoreTokens[token] = new RestoreToken { Token = token, Email = "old@example.com", User = old, Created = DateTime.UtcNow };
            using (var phone = new Phone())
            {
                var lobby = Lobby(phone, "GuestBtn", true);
                var session = phone.Resolve<GameSession>();

                phone.Tap("RightBtn");
                phone.Tap("OptionsBtn");
                phone.Tap("EnterTokenBtn");
                phone.WaitUntil(() => Phone.Top().FindById<TTFTextEdit>("EMailText") != null);
                phone.OnGameThread(() => Phone.Top().FindById<TTFTextEdit>("EMailText").Text = token);
                phone.Tap("SendBtn");
                phone.Tap("OkBtn");
                phone.WaitForStage<PreLobbyStage>();
                var restored = Lobby(phone, "GuestBtn", false);
                Assert.Equal(old.DbId, session.SessionInfo.userDbId);

                phone.Tap("RightBtn");
                phone.Tap("OptionsBtn");
                phone.Tap("ConnectBtn");
                phone.WaitUntil(() => phone.Stages.CurrentStage is LobbyStage next && next != restored);
                Assert.Equal(ann.DbId, session.SessionInfo.userDbId);

                Welcome(phone, false);
                phone.Tap("RightBtn");
                phone.Tap("OptionsBtn");
                phone.Tap("SignOutBtn");
                phone.Tap("LogoutBtn");
                phone.WaitForStage<PreLobbyStage>();
                phone.WaitUntil(() => Phone.Top() != null && Phone.Top().FindById<SceneObject>("GuestBtn") != null);
                Assert.Null(session.SessionInfo);
                Assert.Null(phone.Resolve<UserSettings>().SocialNetworkUserInfo);
            }
        }

        /// <summary>
        /// The settings and the bottom panel show the account as it is: Ann, logged in with
        /// Facebook, sees her name and no CONNECT in the settings and FRIENDS on the panel; after
        /// she logs out, the guest who plays sees no name and no picture, and CONNECT with its bonus.
        /// </summary>
        [Fact]
        public void TheSettingsAndTheBottomPanelShowTheAccountAsItIs()
        {
            Ann();
            using (var phone = new Phone())
            {
                Lobby(phone, "FacebookBtn", false);
                var panel = phone.OnGameThread(() => Shows(((Screen)phone.Resolve<ScreenFactory>().BottomPanel()).SceneObject.FindById<Button>("RightBtn")));
                var ann = Settings(phone);
                phone.Tap("SignOutBtn");
                phone.Tap("LogoutBtn");
                Lobby(phone, "GuestBtn", true);
                var guestsPanel = phone.OnGameThread(() => Shows(((Screen)phone.Resolve<ScreenFactory>().BottomPanel()).SceneObject.FindById<Button>("RightBtn")));
                var guest = Settings(phone);
                var picture = phone.OnGameThread(() => Phone.Shown(Phone.Top().FindById<SceneObject>("UserAva")));

                Assert.Equal("FRIENDS", panel);
                Assert.Contains("Ann Lee", ann);
                Assert.DoesNotContain("CONNECT", ann);
                Assert.StartsWith("CONNECT + $", guestsPanel);
                Assert.DoesNotContain("Ann", guest);
                Assert.Contains("CONNECT + $", guest);
                Assert.False(picture);
            }
        }

        /// <summary>Opens the settings from the lobby's menu and tells what they show.</summary>
        static string Settings(Phone phone)
        {
            phone.Tap("RightBtn");
            phone.Tap("OptionsBtn");
            phone.WaitUntil(() => Phone.Top().FindById<Button>("SignOutBtn") != null);
            return phone.OnGameThread(() => Shows(Phone.Top()));
        }

        /// <summary>The words the object shows: the texts of its labels shown.</summary>
        static string Shows(SceneObject within)
        {
            var texts = within.FindByType<BaseTextLabel>().Where(Phone.Shown).Select(t => t.Text)
                .Concat(within.FindByType<TTFSceneObject>().Where(Phone.Shown).Select(t => t.Text));
            return string.Join(" ", texts.Where(t => !string.IsNullOrEmpty(t)));
        }

        /// <summary>
        /// A guest opens the gifts and is asked to be social; connected to Facebook, the new
        /// player gets the Facebook reward and shares the daily bonus won on the wheel (a wall post
        /// whose link carries a coupon for the first five who follow it).
        /// </summary>
        [Fact]
        public void AGuestConnectsFromTheGiftsGetsTheFacebookRewardAndSharesTheDailyBonus()
        {
            using (var phone = new Phone())
            {
                var lobby = Lobby(phone, "GuestBtn", true);
                phone.TapInBottomPanel("GiftsBtn");
                phone.Tap("FConnectBtn");
                phone.WaitUntil(() => phone.Stages.CurrentStage is LobbyStage next && next != lobby);
                Welcome(phone, true);
                var session = phone.Resolve<GameSession>();
                var ann = world.Users[session.SessionInfo.userDbId];
                Coupon shared = null;
                phone.WaitUntil(() => (shared = world.Coupons.Values.SingleOrDefault(k => k.Sender == ann && k.ForEvent)) != null
                    && !ann.Bonuses.Any() && session.CurrentCoins == ann.Coins);
                JsonNode post = null;
                Assert.True(SpinWait.SpinUntil(() => (post = ReadWall().Result["data"].AsArray().FirstOrDefault()) != null, 10000));

                Assert.Equal(annId, ann.SnId);
                Assert.EndsWith("coupon_token=" + shared.Token, (string)post["link"]);
            }
        }

        /// <summary>
        /// A guest who has played connects from the bottom panel's CONNECT: the lobby logs in
        /// again with Facebook as the Be Social popup's connect does, the server offers to merge
        /// the guest into Ann's account, and the lobby that opens is hers with the guest's
        /// progress.
        /// </summary>
        [Fact]
        public void AGuestConnectsFromTheBottomPanelAndMergesIntoItsFacebookAccount()
        {
            var ann = Ann();
            using (var phone = new Phone())
            {
                var lobby = Lobby(phone, "GuestBtn", true);
                var session = phone.Resolve<GameSession>();
                world.Users[session.SessionInfo.userDbId].Experience = 100;

                phone.TapInBottomPanel("RightBtn");
                phone.Tap("MergeBtn");
                phone.WaitUntil(() => phone.Stages.CurrentStage is LobbyStage next && next != lobby);

                Assert.Equal(ann.DbId, session.SessionInfo.userDbId);
                Assert.Equal(100, ann.Experience);
            }
        }

        /// <summary>
        /// A guest backs out of Facebook's login from the bottom panel's CONNECT: the lobby stays
        /// as it was, the guest's.
        /// </summary>
        [Fact]
        public void AGuestBackingOutOfConnectingFromTheBottomPanelStaysInTheLobby()
        {
            File.WriteAllText(userFile, "{ \"id\": \"" + annId + "\", \"first_name\": \"Ann\", \"cancel_login\": true }");
            using (var phone = new Phone())
            {
                var lobby = Lobby(phone, "GuestBtn", true);
                var guest = phone.Resolve<GameSession>().SessionInfo.userDbId;

                phone.TapInBottomPanel("RightBtn");
                phone.Tap("BuyBtn");
                phone.Tap("CloseBtn");
                phone.WaitUntil(() => Phone.Top().FindById<SceneObject>("BuyBtn") != null);

                Assert.Same(lobby, phone.Stages.CurrentStage);
                Assert.Equal(guest, phone.Resolve<GameSession>().SessionInfo.userDbId);
            }
        }

        /// <summary>
        /// Ann sends coins to Bob from her friends list and invites a friend not yet in the
        /// game through the friends picker.
        /// </summary>
        [Fact]
        public void TheFriendsListSendsCoinsAndInvitesFriends()
        {
            var ann = Ann();
            Bob();
            using (var phone = new Phone())
            {
                Lobby(phone, "FacebookBtn", false);

                phone.TapInBottomPanel("RightBtn");
                phone.Tap("FreeCoinsBtn");
                phone.WaitUntil(() => world.Coupons.Values.Any(k => k.Sender == ann && k.TypeId == 1 && k.Receivers.Contains(bobId)));
                phone.Tap("InviteFriendsBtn");
                phone.Tap("ChooseAllFriends");
                phone.Tap("OkBtn");
                phone.Tap("CloseBtn");
                phone.WaitUntil(() => Phone.Top().FindById<SceneObject>("FreeCoinsBtn") == null);
            }
        }

        /// <summary>
        /// The server ends Ann's session while her friends list is open; sending coins meets it,
        /// she is told, and the program logs her in again to a new lobby. There, with nothing
        /// open, the back key ends the game: the old lobby's friends list took nothing with it.
        /// </summary>
        [Fact]
        public void ASessionLostWithTheFriendsListOpenLeavesTheBackKeyToTheNewLobby()
        {
            Ann();
            Bob();
            using (var phone = new Phone())
            {
                var lobby = Lobby(phone, "FacebookBtn", false);
                var session = phone.Resolve<GameSession>();

                phone.TapInBottomPanel("RightBtn");
                // Bob's row is listed before the server ends the session.
                phone.WaitUntil(() => Phone.Top().FindById<SceneObject>("FreeCoinsBtn") != null);
                world.Sessions[session.SessionInfo.sessionId].Error = -1102;
                phone.Tap("FreeCoinsBtn");
                phone.Tap("OkBtn");
                phone.WaitUntil(() => phone.Stages.CurrentStage is LobbyStage next && next != lobby);
                // The new lobby's in-app message; then the lobby, with nothing open, is on top.
                phone.Tap("CloseBtn");
                phone.WaitUntil(() => phone.Resolve<PersonalOffersService>().ActiveGameOffer != null && Phone.Top().FindById<SceneObject>("BuyBtn") != null);
                Assert.False(phone.Activity.IsFinishing);

                DeviceJobsTests.Back(phone);
                phone.WaitUntil(() => phone.Activity.IsFinishing);
            }
        }

        /// <summary>
        /// A guest opens the game with the link of a shared post; the lobby asks it to
        /// connect to Facebook for the gift, and once connected collects the post's coupon.
        /// </summary>
        [Fact]
        public void AGiftLinkOpensTheGameAndItsCouponIsCollectedOnceConnected()
        {
            var ann = Ann();
            ann.DailyCollectedAt = DateTime.UtcNow;
            var coupon = world.NewCoupon(Bob(), 1, 1000, true);
            var before = ann.Coins;
            using (var phone = new Phone())
            {
                phone.WaitForStage<PreLobbyStage>();
                // As the activity opened with Facebook's link to the game hands it on.
                var link = "fb123://authorize?target_url=" + Uri.EscapeDataString("https://apps.facebook.com/lantavex/?ch=fs&et=1&coupon_token=" + coupon.Token);
                phone.OnGameThread(() => { global::BrivaRix.Common.Static.DeeplinkingService.AppendLink(DeeplinkingService.HandleUrl(new Uri(link))); return true; });
                phone.Tap("GuestBtn");
                var lobby = phone.WaitForStage<LobbyStage>();
                phone.Tap("CollectBtn");
                phone.Tap("FConnectBtn");
                phone.WaitUntil(() => phone.Stages.CurrentStage is LobbyStage next && next != lobby);
                var session = phone.Resolve<GameSession>();
                // The gift's popup comes as the lobby's own (its in-app message) may.
                TapThrough(phone, () => session.CurrentCoins == before + 1000, "CollectBtn", "CloseBtn");

                Assert.Equal(before + 1000, ann.Coins);
                Assert.Contains(ann.DbId, coupon.CollectedBy);
            }
        }

        /// <summary>The posts on the wall of the Facebook session's user, newest first.</summary>
        static Task<JsonNode> ReadWall()
        {
            var wall = new TaskCompletionSource<JsonNode>();
            new Xamarin.Facebook.Request(Xamarin.Facebook.Session.ActiveSession, "me/feed", null, Xamarin.Facebook.HttpMethod.Get, new WallCallback(wall)).ExecuteAsync();
            return wall.Task;
        }

        sealed class WallCallback : Java.Lang.Object, Xamarin.Facebook.Request.ICallback
        {
            readonly TaskCompletionSource<JsonNode> wall;

            public WallCallback(TaskCompletionSource<JsonNode> wall)
            {
                this.wall = wall;
            }

            public void OnCompleted(Xamarin.Facebook.Response response)
            {
                wall.SetResult(JsonNode.Parse(response.GraphObject.InnerJSONObject.ToString()));
            }
        }
    }
}
