using System.Linq;
using BrivaRix.Common;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.Plugin;
using Evtero;
using Evtero.Scene;
using Plugin.Common.Slot;
using ReelsEngine.BaseGame;
using Slots.Common;
using Slots.Common.Machines;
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
                var machines = phone.Resolve<IMachineManager>();
                phone.Tap(lobby, "Game" + Machine);
                phone.Tap("DownloadBtn");
                phone.Tap("OkBtn");
                phone.WaitUntil(() => machines.IsDownloaded(Machine));
                phone.Tap(lobby, "Game" + Machine);
                var stage = phone.WaitForStage<PluginStage>();
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                var before = session.CurrentCoins;
                var onServer = player.Coins;

                phone.WaitUntil(() => stage.Screen.SceneObject.Components.All.OfType<GraphicsSlotGame<BaseReelsGame>>()
                    .Any(game => ReelsStates.ActiveStateIs(game.ReelsGame.GameLogic, ReelsStates.Idle)));
                phone.Tap(stage, "spin");
                phone.WaitUntil(() => stage.IsBonusGame);
                Assert.Equal(player.Coins - onServer, session.CurrentCoins - before);
                Assert.Equal(Machine, stage.CurrentGame.gameSubTypeId);

                var won = player.Coins;
                phone.Tap(stage, "card2");
                phone.Tap(stage, "collect0");
                phone.Tap("tryBtn");
                phone.WaitUntil(() => Top()?.FindById<TextSceneObject>(FastString.Make("title"))?.Text == Localization.Get("UpdateGooglePlayStore"));
                phone.Tap("OkBtn");
                phone.WaitUntil(() => !stage.IsBonusGame && session.CurrentCoins == player.Coins);
                Assert.True(player.Coins > won);

                phone.Tap("LeftBtn");
                LobbyStage back = null;
                phone.WaitUntil(() => (back = phone.Stages.CurrentStage as LobbyStage) != null && back != lobby);
            }
        }

        static SceneObject Top()
        {
            return global::Evtero.Static.Game.ComponentManager.Top();
        }
    }
}
