using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Screens.Plugin;
using BrivaRix.Tests.Evtero.Graphics;
using Evtero;
using Evtero.SceneV2.Widgets;
using Plugin.Common.Slot;
using Plugin.MiniGame;
using ReelsEngine.BaseGame;
using Slots.Common.Lobby.Model.Games;
using Xunit;
using StandIn = GameServer;

namespace BrivaRix.Tests.Plugin
{
    /// <summary>
    /// A machine's package comes from the game server, and its bonus game plays against it (the
    /// download, the slot and its spin from the lobby: SlotFromLobbyTests).
    /// </summary>
    [Collection("GL")]
    public class SlotMachineTests
    {
        const int Machine = 38;
        readonly GLTestView view;

        public SlotMachineTests(GLTestView view)
        {
            this.view = view;
        }

        /// <summary>
        /// A bonus game the slot won takes the screen from the slot: each pick goes through the
        /// server, then its last round, and it closes having paid what the server paid; the slot
        /// is built again, its balance holds the bonus game's win and it spins on.
        /// </summary>
        [Fact]
        public void ABonusGamePlaysItsRoundsToTheEndAndTheSlotComesBackWithItsWin()
        {
            // The reels stop where no feature of the machine comes, whose popups no stage here shows.
            using var draws = GameServerStandIn.DrawsAt(13);
            var (closed, forced, reported, paid, balance, server) = view.Invoke(() =>
            {
                using (var rig = new MachineRig(view))
                {
                    var games = rig.LogInAsGuest();
                    var slot = Open(rig, games);
                    StandIn.GameMethods.OweBonus(rig.Player, Machine, 100);
                    var coins = rig.Player.Coins;

                    // The slot stage clears its screen for the bonus game.
                    rig.Game.ComponentManager.Remove(slot, ComponentRemoveMode.Dispose);
                    slot.DeinitializeResourceComponents();
                    var bonus = rig.Factory.CreateBonusGame(games.subGames.First(g => g.gameSubTypeId == Machine), new StartParams { Bet = 100 });
                    bool? force = null;
                    double points = -1;
                    bonus.CloseRequest += (sender, e) => force = e.IsForceClose;
                    bonus.PointsChanged += (sender, e) => points = e.Count;
                    rig.Wait(Task.Run(() => bonus.Load(CancellationToken.None)));
                    rig.Game.ComponentManager.Add(bonus.Scene);
                    bonus.Start();
                    foreach (var pick in new[] { "chest1", "chest2", "collect0" })
                    {
                        rig.FramesUntil(() => bonus.Scene.FindById<Button>(pick) is Button button && button.IsTouchable);
                        rig.Tap(bonus.Scene.FindById<Button>(pick));
                    }
                    rig.FramesUntil(() => force.HasValue);
                    var paidByServer = rig.Player.Coins - coins;

                    rig.Game.ComponentManager.Remove(bonus.Scene, ComponentRemoveMode.Dispose);
                    bonus.Destroy();
                    slot.InitializeResourceComponents();
                    rig.Game.ComponentManager.Add(slot);
                    rig.FramesUntil(() => rig.Session.CurrentCoins == rig.Player.Coins);
                    var shown = rig.Session.CurrentCoins;
                    Spin(rig, slot);
                    return (force.HasValue, force.Value, points, paidByServer, shown - coins, rig.Session.CurrentCoins - rig.Player.Coins);
                }
            });

            Assert.True(closed);
            Assert.False(forced);
            Assert.True(paid >= 2 * 100);
            Assert.Equal(paid, reported);
            Assert.Equal(paid, balance);
            Assert.Equal(0, server);
        }

        /// <summary>The machine the level opened downloads by itself and its slot opens, standing still.</summary>
        static GraphicsSlotGame<BaseReelsGame> Open(MachineRig rig, GameType games)
        {
            rig.Wait(rig.Machines.Initialize(games, 0));
            Assert.False(rig.Machines.IsPending(Machine));
            rig.Wait(rig.Machines.Run());
            var slot = (GraphicsSlotGame<BaseReelsGame>)rig.Factory.CreateSlotGame(games.subGames.First(g => g.gameSubTypeId == Machine));
            rig.Wait(Task.Run(() => slot.InitializeAsync(CancellationToken.None)));
            rig.Game.ComponentManager.Add(slot);
            return slot;
        }

        /// <summary>Taps spin and runs until the reels stood still again; the win.</summary>
        static long Spin(MachineRig rig, GraphicsSlotGame<BaseReelsGame> slot)
        {
            var spin = slot.Tickable.FindById<Button>("spin");
            rig.FramesUntil(() => spin.Model.WorldPosition.Y > 0 && ReelsStates.ActiveStateIs(slot.ReelsGame.GameLogic, ReelsStates.Idle));
            long won = -1;
            Action<long> onWin = amount => won = amount;
            slot.PointsChanged += onWin;
            rig.Tap(spin);
            rig.FramesUntil(() => won >= 0 && ReelsStates.ActiveStateIs(slot.ReelsGame.GameLogic, ReelsStates.Idle));
            slot.PointsChanged -= onWin;
            return won;
        }
    }
}
