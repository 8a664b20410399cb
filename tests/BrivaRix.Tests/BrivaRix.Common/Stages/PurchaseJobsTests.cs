using BrivaRix.Common;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;
using Evtero;
using Evtero.Scene;
using Slots.Common;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common.Stages
{
    /// <summary>
    /// Purchases and what goes with them, followed from the lobby as the player goes, on a phone
    /// whose Play billing answers unpaid.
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
                var session = InLobby(phone);
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                var before = player.Coins;

                phone.Tap("BuyBtn");
                phone.Tap("BuyCoinsBtn");
                phone.WaitUntil(() => Title() == Localization.Get("UpdateGooglePlayStore"));
                phone.Tap("OkBtn");
                phone.Tap("CloseBtn");
                phone.WaitUntil(() => Top()?.FindById<SceneObject>(FastString.Make("BuyBtn")) != null);

                Assert.Equal(before, player.Coins);
                Assert.Equal(before, session.CurrentCoins);
            }
        }

        static SceneObject Top()
        {
            return global::Evtero.Static.Game.ComponentManager.Top();
        }

        static string Title()
        {
            return Top()?.FindById<TextSceneObject>(FastString.Make("title"))?.Text;
        }

        /// <summary>A guest in the lobby once its welcome, daily bonus and marketing message are done.</summary>
        static GameSession InLobby(Phone phone)
        {
            phone.WaitForStage<PreLobbyStage>();
            phone.Tap("GuestBtn");
            phone.WaitForStage<LobbyStage>();
            var session = phone.Resolve<GameSession>();
            var before = session.CurrentCoins;
            phone.Tap("CollectBtn");
            phone.Tap("SpinButton");
            phone.Tap("CollectCheckbox");
            phone.WaitUntil(() => session.CurrentCoins > before);
            phone.Tap("CloseBtn");
            return session;
        }
    }
}
