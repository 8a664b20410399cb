using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;
using Slots.Common.Lobby;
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
        /// A new guest's lobby: the first page holds the server's marketing banner, and once the
        /// welcome and the daily bonus are done, the personal offers the lobby switched on bring
        /// the server's login offer.
        /// </summary>
        [Fact]
        public void AGuestsLobbyShowsTheMarketingBannerAndTheLoginOffer()
        {
            using (var phone = new Phone())
            {
                var lobby = EnterLobby(phone);
                var offers = phone.Resolve<PersonalOffersService>();

                phone.Tap("SpinButton");
                phone.Tap("CollectCheckbox");
                // The banner's message comes as a popup too.
                phone.Tap("CloseBtn");
                phone.WaitUntil(() => offers.ActiveGameOffer != null);

                Assert.NotNull(((LobbyScreen)lobby.Screen).MarketingAreaHolder);
            }
        }

        /// <summary>A new guest logs in and closes the welcome.</summary>
        static LobbyStage EnterLobby(Phone phone)
        {
            phone.WaitForStage<PreLobbyStage>();
            phone.Tap("GuestBtn");
            var lobby = phone.WaitForStage<LobbyStage>();
            phone.Tap("CollectBtn");
            return lobby;
        }
    }
}
