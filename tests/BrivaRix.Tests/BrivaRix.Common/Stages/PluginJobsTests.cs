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

        /// <summary>
        /// The lobby's second machine, downloaded and opened, opens in the plugin stage; a spin
        /// moves the balance by the win minus the bet as on the server and wins its bonus game,
        /// played through the server to its end; the replay is offered, and buying it on a phone
        /// without Play's billing ends in the popup that asks to update Google Play, then the bonus
        /// game's win goes to the slot, as on the server; the top panel's back returns to the lobby.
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
    }
}
