using BrivaRix.Common;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.Plugin;
using Evtero;
using Evtero.Scene;
using Slots.Common;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common.Stages
{
    /// <summary>A machine whose package says it is a plugin, played in the plugin stage against the game server stand-in.</summary>
    [Collection("Whole game")]
    public class PluginJobsTests
    {
        const int Machine = 45;
        const int Stop = 3;

        /// <summary>
        /// The lobby's second machine, downloaded and opened, opens in the plugin stage; a spin
        /// moves the balance by the win minus the bet as on the server and wins its bonus game
        /// (three BONUS on a line), played through the server to its end; the replay is offered,
        /// and buying it on a phone without Play's billing ends in the popup that asks to update
        /// Google Play, then the bonus game's win goes to the slot, as on the server; the top
        /// panel's back returns to the lobby.
        /// </summary>
        [Fact]
        public void APluginMachinePlaysItsBonusGameAndOffersItsReplay()
        {
            using (var phone = new Phone())
            {
                var lobby = phone.LogIn();
                phone.PassTheWelcome();
                var stage = phone.OpenMachine<PluginStage>(lobby, Machine);
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                var before = session.CurrentCoins;
                var onServer = player.Coins;
                GameServerStandIn.World.Stops.Enqueue(new[] { 0, 1, 2 });

                phone.Spin(stage);
                phone.WaitUntil(() => stage.IsBonusGame);
                Assert.Equal(player.Coins - onServer, session.CurrentCoins - before);
                Assert.Equal(Machine, stage.CurrentGame.gameSubTypeId);

                var won = player.Coins;
                phone.Tap(stage, "card2");
                phone.Tap(stage, "collect0");
                phone.Tap("tryBtn");
                phone.WaitUntil(() => Phone.Top()?.FindById<TextSceneObject>(FastString.Make("title"))?.Text == Localization.Get("UpdateGooglePlayStore"));
                phone.Tap("OkBtn");
                phone.WaitUntil(() => !stage.IsBonusGame && session.CurrentCoins == player.Coins);
                Assert.True(player.Coins > won);

                phone.Tap("LeftBtn");
                LobbyStage back = null;
                phone.WaitUntil(() => (back = phone.Stages.CurrentStage as LobbyStage) != null && back != lobby);
            }
        }

        /// <summary>
        /// Three BONUS off a line on the plugin machine, with double XP running, win five free
        /// spins: their popup, started, lets them play by themselves to the popup of their total;
        /// SHARE ticked there, the stage shares it, and a guest is asked to be social. The balance
        /// holds all they won and the experience the bet twice, as on the server.
        /// </summary>
        [Fact]
        public void APluginMachinesFreeSpinsPlayAndTheirPopupHandsTheirWinToTheStage()
        {
            using (GameServerStandIn.DrawsAt(Stop))
            using (var phone = new Phone())
            {
                var lobby = phone.LogIn();
                phone.PassTheWelcome();
                var stage = phone.OpenMachine<PluginStage>(lobby, Machine);
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                player.XpMultiplierEnd = GameServer.World.Now.AddHours(1);
                var coins = player.Coins;
                var experience = player.Experience;
                GameServerStandIn.World.Stops.Enqueue(new[] { 0, 1, 3 });

                phone.Spin(stage);
                phone.WaitUntil(() => Phone.Text("freespin_text") == "5");
                phone.Tap(() => Phone.OnScreen<SceneObject>("start_button"));
                phone.WaitUntil(() => Phone.Text("spinsWin_text") == "5");
                Assert.Equal("100", Phone.Text("totalwin_text"));
                phone.Tap(() => Phone.OnScreen<SceneObject>("share_checkbox"));
                phone.Tap(() => Phone.OnScreen<SceneObject>("back_button"));
                phone.WaitUntil(() => Phone.OnScreen<SceneObject>("FConnectBtn") != null);

                Assert.Equal(coins - 30 + 50 + 5 * 20, player.Coins);
                Assert.Equal(player.Coins, session.CurrentCoins);
                Assert.Equal(experience + 2 * 30, player.Experience);
                Assert.Equal(player.Experience, session.CurrentExperience);
            }
        }

        /// <summary>
        /// A big win on the plugin machine (three of the scatter's symbol on a line) asks the player,
        /// after its popup, to rate the app, as the server says, and LATER reaches the server.
        /// </summary>
        [Fact]
        public void APluginMachinesBigWinAsksToRateTheAppAndTheAnswerReachesTheServer()
        {
            using (GameServerStandIn.DrawsAt(Stop))
            using (var phone = new Phone())
            {
                var lobby = phone.LogIn();
                phone.PassTheWelcome();
                var stage = phone.OpenMachine<PluginStage>(lobby, Machine);
                var player = GameServerStandIn.World.Users[phone.Resolve<GameSession>().SessionInfo.userDbId];
                GameServerStandIn.World.Stops.Enqueue(new[] { 5, 6, 5 });

                phone.Spin(stage);
                phone.Tap("LaterBtn");
                phone.WaitUntil(() => player.RateAction == "RespondLater");
            }
        }

        /// <summary>The plugin machine's own close button goes back to the lobby, as back does.</summary>
        [Fact]
        public void APluginMachinesCloseButtonGoesBackToTheLobby()
        {
            using (var phone = new Phone())
            {
                var lobby = phone.LogIn();
                phone.PassTheWelcome();
                var stage = phone.OpenMachine<PluginStage>(lobby, Machine);

                phone.Tap(stage, "close");
                LobbyStage back = null;
                phone.WaitUntil(() => (back = phone.Stages.CurrentStage as LobbyStage) != null && back != lobby);
            }
        }
    }
}
