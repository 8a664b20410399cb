using Android.App;
using BrivaRix.Android;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Lobby;
using Evtero;
using Xunit;
using PopupTests = BrivaRix.Tests.BrivaRix.Common.PopupTests;
using Static = BrivaRix.Common.Static;

namespace BrivaRix.Tests.BrivaRixAndroid
{
    /// <summary>
    /// The game started as the launcher starts it, from the package file 006's build makes, against
    /// the game server stand-in: the main activity is created and resumed, the login offers a
    /// guest's game, and a touch on it logs in and opens the lobby.
    /// </summary>
    [Collection("Whole game")]
    public class LauncherTests
    {
        [Fact]
        public void TheMainActivityStartsTheGameAndAGuestReachesTheLobby()
        {
            var activity = PopupTests.Start();
            try
            {
                Assert.Same(activity, ((MainApplication)Application.Context).MainActivity);

                PopupTests.Tap(activity, PopupTests.Wait("the login's guest button", () => PopupTests.Shown(FastString.Make("GuestBtn"))));

                PopupTests.Wait("the lobby", () => PopupTests.OnGameThread(() => Static.Get<StageManager>().CurrentStage as LobbyStage));
            }
            finally
            {
                activity.PerformPause();
                activity.PerformStop();
                activity.PerformDestroy();
            }
        }
    }

    /// <summary>
    /// The tests that run the whole game run alone: it is the process's app (its package, its
    /// receivers, Static) and it talks to the one game server stand-in, which other tests switch to
    /// maintenance or refusals for a while.
    /// </summary>
    [CollectionDefinition("Whole game", DisableParallelization = true)]
    public sealed class WholeGameCollection
    {
    }
}
