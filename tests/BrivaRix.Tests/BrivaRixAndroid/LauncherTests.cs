using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using BrivaRix.Android;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Lobby;
using Evtero;
using Evtero.Scene;
using Launcher;
using Xunit;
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
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

        [Fact]
        public void TheMainActivityStartsTheGameAndAGuestReachesTheLobby()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                throw new InvalidOperationException("this test runs the game in an OpenGL window and needs an X display: set DISPLAY");
            _ = AndroidDataFolder.Folder;
            _ = GameServerStandIn.World;
            var manifest = AppManifest.Read(Path.Combine(AppContext.BaseDirectory, "BrivaRix.Android.apk"), AppContext.BaseDirectory);
            Assert.Equal(typeof(MainActivity), manifest.MainActivityType);
            manifest.Install();
            var application = (MainApplication)manifest.CreateApplication();
            application.OnCreate();

            var activity = (MainActivity)Activator.CreateInstance(manifest.MainActivityType);
            activity.Intent = new Intent(Intent.ActionMain);
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            activity.OnWindowFocusChanged(true);
            try
            {
                Assert.Same(activity, application.MainActivity);

                var guest = Wait("the login's guest button", () => Shown(activity, FastString.Make("GuestBtn")));
                var button = guest.BoundingRectangle();
                float x = button.X + button.Width / 2, y = button.Y + button.Height / 2;
                activity.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x, y, MetaState.None));
                activity.OnTouchEvent(MotionEvent.Obtain(0, 50, MotionEventActions.Up, x, y, MetaState.None));

                Wait("the lobby", () => OnGameThread(activity, () => Static.Get<StageManager>().CurrentStage as LobbyStage));
            }
            finally
            {
                activity.PerformPause();
                activity.PerformStop();
                activity.PerformDestroy();
            }
        }

        /// <summary>The object of that id in the scene on top, when it and all above it are visible.</summary>
        static SceneObject Shown(MainActivity activity, FastString id)
        {
            return OnGameThread(activity, () =>
            {
                var top = Static.Game == null ? null : Static.Game.ComponentManager.Top();
                var found = top == null ? null : top.FindById<SceneObject>(id);
                for (var o = found; o != null; o = o.SceneParent)
                {
                    if (!o.Visible)
                        return null;
                }
                return found;
            });
        }

        /// <summary>What the activity's game gives on its thread, once Static hands out its services.</summary>
        static T OnGameThread<T>(MainActivity activity, Func<T> read) where T : class
        {
            var game = Static.Game;
            if (!Static.IsInitialized || game == null || game.Platform != activity.Platform)
                return null;
            T result = null;
            activity.Platform.GameThreadEnvironment.SynchronizationContext.Send(_ => result = read(), null);
            return result;
        }

        static T Wait<T>(string what, Func<T> condition) where T : class
        {
            var clock = Stopwatch.StartNew();
            T result;
            while ((result = condition()) == null)
            {
                if (clock.Elapsed > Timeout)
                    throw new TimeoutException("the game did not show " + what + " in " + Timeout);
                Thread.Sleep(50);
            }
            return result;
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
