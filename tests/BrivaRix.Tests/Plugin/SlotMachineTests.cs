using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Screens.Plugin;
using BrivaRix.Tests.Evtero.Graphics;
using Evtero.SceneV2.Widgets;
using Plugin.Common.Slot;
using Plugin.MiniGame;
using ReelsEngine.BaseGame;
using Slots.Common.Lobby.Model.Games;
using Xunit;
using StandIn = GameServer;

namespace BrivaRix.Tests.Plugin
{
    /// <summary>A machine's package comes from the game server, and its slot and bonus game play against it.</summary>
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
        /// The machine the level opened downloads by itself; its slot starts on the server, spins
        /// at the bet, and the balance moves by the win minus the bet, as on the server.
        /// </summary>
        [Fact]
        public void AMachineDownloadsOpensAndASpinMovesTheBalanceByWinMinusBet()
        {
            var (before, bet, win, after, server) = view.Invoke(() =>
            {
                using (var rig = new MachineRig(view))
                {
                    var games = rig.LogInAsGuest();
                    rig.Wait(rig.Machines.Initialize(games, 0));
                    Assert.False(rig.Machines.IsPending(Machine));
                    rig.Wait(rig.Machines.Run());
                    Assert.True(rig.Machines.IsDownloaded(Machine));
                    Assert.Equal("Lucky Sevens", rig.Factory.GetSlotName(Machine));

                    var slot = (GraphicsSlotGame<BaseReelsGame>)rig.Factory.CreateSlotGame(games.subGames.First(g => g.gameSubTypeId == Machine));
                    rig.Wait(Task.Run(() => slot.InitializeAsync(CancellationToken.None)));
                    rig.Game.ComponentManager.Add(slot);
                    var spin = slot.Tickable.FindById<Button>("spin");
                    rig.FramesUntil(() => spin.Model.WorldPosition.Y > 0 && ReelsStates.ActiveStateIs(slot.ReelsGame.GameLogic, ReelsStates.Idle));

                    var coins = rig.Session.CurrentCoins;
                    long won = -1;
                    slot.PointsChanged += amount => won = amount;
                    rig.Tap(spin);
                    rig.FramesUntil(() => won >= 0 && ReelsStates.ActiveStateIs(slot.ReelsGame.GameLogic, ReelsStates.Idle));
                    return (coins, slot.Bet, won, rig.Session.CurrentCoins, rig.Player.Coins);
                }
            });

            Assert.Equal(StandIn.World.GuestStartCoins, before);
            Assert.Equal(50, bet);
            Assert.Equal(before - bet + win, after);
            Assert.Equal(server, after);
        }

        /// <summary>
        /// A bonus game the server owes plays each pick through the server, then its last round,
        /// and closes having paid what the server paid.
        /// </summary>
        [Fact]
        public void ABonusGamePlaysItsRoundsToTheEndAndPaysTheServersWin()
        {
            var (closed, forced, reported, paid) = view.Invoke(() =>
            {
                using (var rig = new MachineRig(view))
                {
                    var games = rig.LogInAsGuest();
                    rig.Wait(rig.Machines.Initialize(games, 0));
                    rig.Wait(rig.Machines.Run());
                    StandIn.GameMethods.OweBonus(rig.Player, Machine, 100);
                    var coins = rig.Player.Coins;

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
                    return (force.HasValue, force.Value, points, rig.Player.Coins - coins);
                }
            });

            Assert.True(closed);
            Assert.False(forced);
            Assert.True(paid >= 2 * 100);
            Assert.Equal(paid, reported);
        }
    }
}
