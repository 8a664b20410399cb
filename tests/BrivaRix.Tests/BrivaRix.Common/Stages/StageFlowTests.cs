using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;
using Slots.Common;
using Slots.Common.Authentication.Flow;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common.Stages
{
    /// <summary>
    /// The program on a phone against the game server stand-in: from the pre-lobby through the
    /// lobby, its sub-stages and back.
    /// </summary>
    [Collection("Whole game")]
    public class StageFlowTests
    {
        /// <summary>
        /// The program opens the pre-lobby, the player logs in as a guest and the lobby runs with
        /// the guest's session; after the welcome, the lobby runs the daily bonus wheel as its
        /// sub-stage, and what the wheel won comes back to the lobby's balance, as on the server.
        /// </summary>
        [Fact]
        public void AGuestLogsInAndTheDailyBonusWonInTheLobbyComesBackToIt()
        {
            using (var phone = new Phone())
            {
                phone.WaitForStage<PreLobbyStage>();
                phone.Tap("GuestBtn");
                var lobby = phone.WaitForStage<LobbyStage>();
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                Assert.Equal(AuthenticationState.Anonym, session.AuthenticationState);
                Assert.False(player.IsSocial);
                var before = player.Coins;

                phone.Tap("CollectBtn");
                phone.Tap("SpinButton");
                phone.Tap("CollectCheckbox");
                phone.WaitUntil(() => session.CurrentCoins > before);

                Assert.Same(lobby, phone.Stages.CurrentStage);
                Assert.True(player.Coins > before);
                Assert.Equal(player.Coins, session.CurrentCoins);
            }
        }

        /// <summary>
        /// A guest taps the daily bonus wheel's spin button twice in haste: the wheel spins once,
        /// its win is collected, and the lobby's balance is the server's.
        /// </summary>
        [Fact]
        public void TwoHastyTapsOnTheDailyBonusWheelSpinItOnce()
        {
            using (var phone = new Phone())
            {
                phone.LogIn();
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                var before = player.Coins;

                phone.Tap("CollectBtn");
                phone.Tap(Phone.Top, "SpinButton", taps: 2);
                phone.Tap("CollectCheckbox");
                phone.WaitUntil(() => session.CurrentCoins > before);

                Assert.Equal(player.Coins, session.CurrentCoins);
            }
        }

        /// <summary>
        /// The server ends the session while the lobby runs; the lobby's next call meets it, the
        /// player is told, and the program goes back through the pre-lobby, which logs the same
        /// guest in again (a new session), to a new lobby.
        /// </summary>
        [Fact]
        public void ASessionLostInTheLobbyGoesBackThroughThePreLobby()
        {
            using (var phone = new Phone())
            {
                phone.WaitForStage<PreLobbyStage>();
                phone.Tap("GuestBtn");
                var lobby = phone.WaitForStage<LobbyStage>();
                var session = phone.Resolve<GameSession>();
                var lost = session.SessionInfo;

                GameServerStandIn.World.Sessions[lost.sessionId].Error = -1102;
                // The welcome's collect is the lobby's next call.
                phone.Tap("CollectBtn");
                phone.Tap("OkBtn");
                LobbyStage next = null;
                phone.WaitUntil(() => (next = phone.Stages.CurrentStage as LobbyStage) != null && next != lobby);

                Assert.NotSame(lobby, next);
                Assert.Equal(lost.userDbId, session.SessionInfo.userDbId);
                Assert.NotEqual(lost.sessionId, session.SessionInfo.sessionId);
            }
        }
    }
}
