using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using BrivaRix.Common.Managers.Contests;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;
using BrivaRix.Common.Stages.Slot;
using Evtero;
using Evtero.Scene;
using GameServer;
using Plugin.Common.Slot;
using ReelsEngine.BaseGame;
using ReelsEngine.ReelsSceneObjects;
using Slots.Common;
using Slots.Common.Lobby;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common.Stages
{
    /// <summary>A machine from the lobby: downloaded, opened, played against the game server stand-in, and left.</summary>
    [Collection("Whole game")]
    public class SlotFromLobbyTests
    {
        const int Machine = 38;

        /// <summary>Where the machine's reels stop: two lines win, neither a big win nor a bonus game.</summary>
        const int Stop = 13;

        /// <summary>
        /// The player taps the lobby's first machine and agrees to its download; once it is on
        /// the phone, a tap opens it in the slot stage, a spin moves the balance by the win minus
        /// the bet as on the server and the score of the contest running on the machine by the
        /// win, and the slot's back button returns to a new lobby.
        /// </summary>
        [Fact]
        public void AMachineTappedInTheLobbyDownloadsOpensSpinsAndGoesBack()
        {
            using (GameServerStandIn.DrawsAt(Stop))
            using (var phone = new Phone())
            {
                LobbyStage lobby;
                var slot = OpenFromLobby(phone, out lobby);
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                var before = session.CurrentCoins;
                var onServer = player.Coins;
                var experience = player.Experience;

                phone.Spin(slot);
                phone.WaitUntil(() => player.Experience > experience && session.CurrentCoins == player.Coins);

                Assert.Equal(Machine, slot.CurrentGame.gameSubTypeId);
                Assert.Equal(50, player.Experience - experience);
                Assert.Equal(player.Coins - onServer, session.CurrentCoins - before);
                var score = player.Coins - onServer + 50 + " / 1,000 PTS";
                phone.WaitUntil(() => slot.Screen.SceneObject.FindById<TextSceneObject>("ScoreText")?.Text == score);

                phone.Tap("LeftBtn");
                LobbyStage back = null;
                phone.WaitUntil(() => (back = phone.Stages.CurrentStage as LobbyStage) != null && back != lobby);
            }
        }

        /// <summary>
        /// The machine opened again after the lobby (the same slot stage, loaded again) plays as
        /// on its first entry: a spin moves the balance as on the server and draws its win lines.
        /// </summary>
        [Fact]
        public void AMachineOpenedAgainAfterTheLobbySpinsAndDrawsItsWinLines()
        {
            using (GameServerStandIn.DrawsAt(Stop))
            using (var phone = new Phone())
            {
                LobbyStage lobby;
                OpenFromLobby(phone, out lobby);
                phone.Tap("LeftBtn");
                phone.WaitUntil(() => (lobby = phone.Stages.CurrentStage as LobbyStage) != null);
                phone.Tap(lobby, "Game" + Machine);
                var slot = phone.WaitForStage<SlotStage>();
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                var before = session.CurrentCoins;
                var onServer = player.Coins;

                phone.Spin(slot);
                var lines = phone.OnGameThread(() => slot.Screen.SceneObject.FindById<SceneObject>("reels").Components.All.OfType<LinesSceneObject>().Single());
                phone.WaitUntil(() => lines.DrawableLines.Count > 0 && player.Coins != onServer && session.CurrentCoins == player.Coins);

                Assert.Equal(player.Coins - onServer, session.CurrentCoins - before);
            }
        }

        /// <summary>
        /// A spin that reaches the next level shows the level-up popup, then the machine the level
        /// opened (not on the phone yet, so only told of); the slot plays on with the level and
        /// the level's reward, as on the server. Back in the lobby the machine opened (a reels
        /// slot with listeners of its own) downloads, opens in the slot stage and plays.
        /// </summary>
        [Fact]
        public void ASpinThatReachesTheNextLevelShowsItAndTheMachineItOpened()
        {
            const int Opened = 59;
            using (GameServerStandIn.DrawsAt(Stop))
            using (var phone = new Phone())
            {
                LobbyStage lobby;
                var slot = OpenFromLobby(phone, out lobby);
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                var level = GameServerStandIn.World.Machine(Opened).Level;
                player.Experience = GameServer.World.LevelStart(level) - 50;

                phone.Spin(slot);
                phone.Tap("CollectBtn");
                phone.Tap("PlayNewGameBtn");
                var experience = player.Experience;
                phone.Spin(slot);
                phone.WaitUntil(() => player.Experience > experience && session.CurrentCoins == player.Coins);

                Assert.Same(slot, phone.Stages.CurrentStage);
                Assert.Equal(level, player.Level);
                Assert.Equal(level, session.CurrentLevel);

                phone.Tap("LeftBtn");
                LobbyStage back = null;
                phone.WaitUntil(() => (back = phone.Stages.CurrentStage as LobbyStage) != null && back != lobby);
                var opened = phone.OpenMachine<SlotStage>(back, Opened);
                experience = player.Experience;
                phone.Spin(opened);
                phone.WaitUntil(() => player.Experience > experience && session.CurrentCoins == player.Coins);
                Assert.Equal(Opened, opened.CurrentGame.gameSubTypeId);
            }
        }

        /// <summary>
        /// A spin passes the threshold of the contest running on the machine (the player stood a
        /// spin short of it, alone in an hour of the stand-in's clock) and the panel ranks the
        /// player with the points; when the contest ends the player, first, is told of the win and
        /// its prize, which the server paid into the balance; the popup closed, a guest is asked
        /// to connect to share the win. From the end on, the contests controller logs no error.
        /// </summary>
        [Fact]
        public void AContestThatEndsWithThePlayerFirstShowsTheWinAndPaysItsPrize()
        {
            var world = GameServerStandIn.World;
            using (GameServerStandIn.ClockAhead(TimeSpan.FromHours(1)))
            using (GameServerStandIn.DrawsAt(Stop))
            using (var phone = new Phone())
            {
                var contest = Contests.InstanceId(Contests.HourOf(GameServer.World.Now), 0);
                GameServer.User player = null;
                LobbyStage lobby;
                var slot = OpenFromLobby(phone, out lobby, p => world.Contests.Score(world, player = p, Machine, (long)Contests.Threshold - 100));

                phone.Spin(slot);
                phone.WaitUntil(() => phone.Resolve<ContestsManager>().IsEnvolved(contest)
                    && slot.Screen.SceneObject.FindAllById<TextSceneObject>("PtsText").Any(points => points.Text == "1,010 PTS"));
                var coins = player.Coins;
                var errors = new NLog.Targets.MemoryTarget { Layout = "${logger}: ${message} ${exception}" };
                NLog.LogManager.Configuration.AddRule(NLog.LogLevel.Error, NLog.LogLevel.Fatal, errors, "*ContestsController");
                NLog.LogManager.ReconfigExistingLoggers();
                GameServer.World.ClockAhead += Contests.EndOf(contest) - GameServer.World.Now;
                // The player's results come once the prizes are paid: the client asks each minute.
                phone.WaitUntil(() => Phone.Top().FindById<TextSceneObject>("line2") != null, TimeSpan.FromMinutes(2));

                Assert.Equal("You won: 50,000", phone.OnGameThread(() => Phone.Top().FindById<TextSceneObject>("line2").Text));
                Assert.Equal(coins + (long)Contests.Prize(0, 0), player.Coins);
                // Closed with its share box ticked, the guest is asked to connect to Facebook to share.
                phone.Tap("CloseBtn");
                phone.WaitUntil(() => Phone.Top().FindById<SceneObject>("FConnectBtn") != null);
                Assert.Empty(errors.Logs);
            }
        }

        /// <summary>
        /// A slot opened while its bonus game is owed offers to finish it; taken, the bonus game
        /// takes the slot's place, plays its rounds through the server to the end and gives the
        /// slot back, whose balance holds what the server paid, beside its contest panel as on
        /// entry, whose score still rises with a win.
        /// </summary>
        [Fact]
        public void ABonusGameCutOffIsOfferedAndPlaysItsRoundsToTheEnd()
        {
            using (GameServerStandIn.DrawsAt(Stop))
            using (var phone = new Phone())
            {
                LobbyStage lobby;
                var slot = OpenFromLobby(phone, out lobby, player => GameServer.GameMethods.OweBonus(player, Machine, 100));
                var session = phone.Resolve<GameSession>();
                var owed = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                var coins = owed.Coins;
                Func<string> placed = () => string.Join(" ", new[] { "TitleText", "spin" }
                    .Select(id => slot.Screen.SceneObject.FindById<SceneObject>(id)).Select(o => o == null ? "none" : o.Model.WorldPosition.ToString()));
                var onEntry = phone.OnGameThread(placed);

                phone.Tap("ContinueBtn");
                foreach (var pick in new[] { "chest1", "chest2", "collect0" })
                    phone.Tap(slot, pick);
                phone.Spin(slot);
                phone.WaitUntil(() => owed.Coins != coins && session.CurrentCoins == owed.Coins);

                Assert.True(owed.Coins - coins >= 2 * 100 - 50);
                Assert.Same(slot, phone.Stages.CurrentStage);
                Assert.Equal(onEntry, phone.OnGameThread(placed));
                // The panel's score: the bonus game's pay and the spin's win.
                phone.WaitUntil(() => slot.Screen.SceneObject.FindById<TextSceneObject>("ScoreText")?.Text == owed.Coins - coins + 50 + " / 1,000 PTS");
            }
        }

        /// <summary>
        /// Three BONUS off the lines win five free spins: their popup shows them and, started, they
        /// play by themselves, free, their count going down on the slot, to the popup of their
        /// total; the balance holds the bet taken once and all they won, as on the server.
        /// </summary>
        [Fact]
        public void ThreeBonusSymbolsWinFreeSpinsThatPlayByThemselvesToTheirTotal()
        {
            using (GameServerStandIn.DrawsAt(Stop))
            using (var phone = new Phone())
            {
                LobbyStage lobby;
                var slot = OpenFromLobby(phone, out lobby);
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                var coins = player.Coins;
                GameServerStandIn.World.Stops.Enqueue(new[] { 8, 3, 7 });

                phone.Spin(slot);
                phone.WaitUntil(() => Phone.Text("freespin_text") == "5");
                phone.Tap(() => Phone.OnScreen<SceneObject>("start_button"));
                var counts = new List<string>();
                phone.WaitUntil(() =>
                {
                    var count = Phone.Text("freespins_indicator");
                    if (!string.IsNullOrEmpty(count) && !counts.Contains(count))
                        counts.Add(count);
                    return Phone.Text("spinsWin_text") == "5";
                });

                Assert.Equal(new[] { "FREE SPINS: 5", "FREE SPINS: 4", "FREE SPINS: 3", "FREE SPINS: 2", "FREE SPINS: 1" }, counts);
                Assert.Equal("550", Phone.Text("totalwin_text"));
                Assert.Equal(coins - 50 + 5 * 110, player.Coins);
                phone.Tap(() => Phone.OnScreen<SceneObject>("back_button"));
                phone.Spin(slot);
                phone.WaitUntil(() => player.Coins == coins - 50 + 5 * 110 - 50 + 110 && session.CurrentCoins == player.Coins);
            }
        }

        /// <summary>
        /// Two BONUS on a line win two re-spins: their popup, started, sends the reels round again
        /// for free, the last one told as such, and the slot stands still again once they are
        /// played, its balance as on the server.
        /// </summary>
        [Fact]
        public void TwoBonusSymbolsOnALineWinReSpinsThatPlayAndEnd()
        {
            using (GameServerStandIn.DrawsAt(Stop))
            using (var phone = new Phone())
            {
                LobbyStage lobby;
                var slot = OpenFromLobby(phone, out lobby);
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                var coins = player.Coins;
                GameServerStandIn.World.Stops.Enqueue(new[] { 7, 3, 13 });

                phone.Spin(slot);
                phone.WaitUntil(() => Phone.Text("respin_text") == "2");
                phone.Tap(() => Phone.OnScreen<SceneObject>("start_button"));
                phone.WaitUntil(() => Phone.Text("respin_text") == "1" && Phone.OnScreen<SceneObject>("LastTitle") != null);
                phone.Spin(slot);
                phone.WaitUntil(() => player.Coins == coins - 50 + 10 + 2 * 110 - 50 + 110 && session.CurrentCoins == player.Coins);
            }
        }

        /// <summary>
        /// AUTO spins the machine by itself, a spin at the bet after another, until its ten spins
        /// are played and the reels stand still; started again, SPIN stops it before they are.
        /// </summary>
        [Fact]
        public void AutoSpinsByItselfUntilItsCountEndsOrSpinStopsIt()
        {
            using (GameServerStandIn.DrawsAt(Stop))
            using (var phone = new Phone())
            {
                LobbyStage lobby;
                var slot = OpenFromLobby(phone, out lobby);
                var player = GameServerStandIn.World.Users[phone.Resolve<GameSession>().SessionInfo.userDbId];
                var experience = player.Experience;
                Func<bool> standsStill = () => slot.Screen.SceneObject.Components.All.OfType<GraphicsSlotGame<BaseReelsGame>>()
                    .Any(game => !game.SlotState.IsAutoSpins && ReelsStates.ActiveStateIs(game.ReelsGame.GameLogic, ReelsStates.Idle));

                phone.Tap(slot, "auto");
                phone.WaitUntil(() => player.Experience > experience);
                phone.WaitUntil(standsStill);
                Assert.Equal(10 * 50, player.Experience - experience);

                experience = player.Experience;
                phone.Tap(slot, "auto");
                phone.WaitUntil(() => player.Experience >= experience + 2 * 50);
                phone.Tap(slot, "spin");
                phone.WaitUntil(standsStill);
                Assert.InRange(player.Experience - experience, 2 * 50, 9 * 50);
            }
        }

        /// <summary>
        /// Machine 59 counts three of a kind in a row as its five of a kind: a spin that lines up
        /// three BARs shows its own popup of N of a kind, with three.
        /// </summary>
        [Fact]
        public void ALineOfTheMachinesNOfAKindShowsItsPopup()
        {
            const int Machine59 = 59;
            using (GameServerStandIn.DrawsAt(Stop))
            using (var phone = new Phone())
            {
                LobbyStage lobby;
                OpenFromLobby(phone, out lobby);
                var player = GameServerStandIn.World.Users[phone.Resolve<GameSession>().SessionInfo.userDbId];
                player.Experience = GameServer.World.LevelStart(GameServerStandIn.World.Machine(Machine59).Level);
                phone.Tap("LeftBtn");
                LobbyStage back = null;
                phone.WaitUntil(() => (back = phone.Stages.CurrentStage as LobbyStage) != null && back != lobby);
                var slot = phone.OpenMachine<SlotStage>(back, Machine59);

                phone.Spin(slot);
                phone.WaitUntil(() => Phone.OnScreen<TextSceneObject>("kind3") != null);
                Assert.Null(Phone.OnScreen<TextSceneObject>("kind5"));
            }
        }

        /// <summary>
        /// A big win asks the player to rate the app, as the server says until the player agreed
        /// or refused: LATER reaches the server; reaching level 8 asks again, and NO THANKS reaches
        /// it too.
        /// </summary>
        [Fact]
        public void ABigWinAndLevelEightAskToRateTheAppAndTheAnswersReachTheServer()
        {
            using (GameServerStandIn.DrawsAt(Stop))
            using (var phone = new Phone())
            {
                LobbyStage lobby;
                var slot = OpenFromLobby(phone, out lobby);
                var player = GameServerStandIn.World.Users[phone.Resolve<GameSession>().SessionInfo.userDbId];
                player.Experience = GameServer.World.LevelStart(8) - 2 * 50;
                // Three SEVEN on a line: a big win (free double experience is offered first), and their scatter's pay.
                GameServerStandIn.World.Stops.Enqueue(new[] { 3, 6, 4 });

                phone.Spin(slot);
                phone.Tap("StartSpinningBtn");
                phone.Tap("LaterBtn");
                phone.WaitUntil(() => player.RateAction == "RespondLater");
                phone.Tap(() => Phone.OnScreen<SceneObject>("back_button"));
                phone.Spin(slot);
                phone.Tap("CollectBtn");
                phone.Tap("NoThanksBtn");
                phone.WaitUntil(() => player.RateAction == "NeverRespond");
                Assert.Equal(8, player.Level);
            }
        }

        /// <summary>
        /// A new guest passes the lobby's welcome, taps the lobby's first machine, agrees to its
        /// download and, once it is on the phone, taps it again: the slot stage opens it.
        /// </summary>
        static SlotStage OpenFromLobby(Phone phone, out LobbyStage lobby, Action<GameServer.User> onServer = null)
        {
            lobby = phone.LogIn();
            if (onServer != null)
                onServer(GameServerStandIn.World.Users[phone.Resolve<GameSession>().SessionInfo.userDbId]);
            phone.PassTheWelcome();
            var slot = phone.OpenMachine<SlotStage>(lobby, Machine);
            // The contest running on the machine welcomes the player.
            phone.WaitUntil(() => Phone.Top().FindById<SceneObject>("PlayNowBtn") != null);
            phone.Tap("CloseBtn");
            return slot;
        }
    }
}
