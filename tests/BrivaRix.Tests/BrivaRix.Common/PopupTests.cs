using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using BrivaRix.Android;
using ScreenFactory = BrivaRix.Common.ScreenFactory;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages;
using Evtero;
using Evtero.Scene;
using Launcher;
using Xunit;
using Static = BrivaRix.Common.Static;

namespace BrivaRix.Tests.BrivaRix.Common
{
    /// <summary>
    /// Popups of the game started as the launcher starts it (its scenes from the package 006's
    /// build makes), got from the program's ScreenFactory and shown over the screen on top, as the
    /// stages show theirs.
    /// </summary>
    [Collection("Whole game")]
    public class PopupTests
    {
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

        /// <summary>
        /// The logout popup opens from its scene and a touch on a button closes it with that
        /// button's result; the factory hands back the same (cached) popup the second time, and it
        /// opens again.
        /// </summary>
        [Fact]
        public void APopupClosesWithItsButtonsResultAndTheFactoryHandsBackItsCachedPopup()
        {
            var activity = Start();
            try
            {
                Wait("the login", () => Shown(FastString.Make("GuestBtn")));
                var factory = OnGameThread(() => Static.Get<ScreenFactory>());

                var popup = Wait("the logout popup", OnGameThread(() => factory.LogoutPopup()));
                var first = ShowAndTap(activity, popup, "LogoutBtn");
                var again = Wait("the logout popup again", OnGameThread(() => factory.LogoutPopup()));
                var second = ShowAndTap(activity, again, "CancelBtn");

                Assert.Equal(LogoutPopupResult.Logout, first);
                Assert.Same(popup, again);
                Assert.Equal(LogoutPopupResult.Cancel, second);
            }
            finally
            {
                activity.PerformPause();
                activity.PerformStop();
                activity.PerformDestroy();
            }
        }

        /// <summary>Shows the popup modal over the current stage's screen and touches its button.</summary>
        static T ShowAndTap<T>(MainActivity activity, Popup<T> popup, string button)
        {
            var closed = OnGameThread(() => Static.Get<StageManager>().CurrentStage.Screen.ShowModal(popup));
            var area = Wait(button, () => Shown(FastString.Make(button))).BoundingRectangle();
            float x = area.X + area.Width / 2, y = area.Y + area.Height / 2;
            activity.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x, y, MetaState.None));
            activity.OnTouchEvent(MotionEvent.Obtain(0, 50, MotionEventActions.Up, x, y, MetaState.None));
            return Wait("the popup's result", closed);
        }

        static MainActivity Start()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                throw new InvalidOperationException("this test runs the game in an OpenGL window and needs an X display: set DISPLAY");
            _ = AndroidDataFolder.Folder;
            _ = GameServerStandIn.World;
            var manifest = AppManifest.Read(Path.Combine(AppContext.BaseDirectory, "BrivaRix.Android.apk"), AppContext.BaseDirectory);
            manifest.Install();
            ((MainApplication)manifest.CreateApplication()).OnCreate();
            var activity = (MainActivity)Activator.CreateInstance(manifest.MainActivityType);
            activity.Intent = new Intent(Intent.ActionMain);
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            activity.OnWindowFocusChanged(true);
            return activity;
        }

        /// <summary>The object of that id in the scene on top, when it and all above it are visible.</summary>
        static SceneObject Shown(FastString id)
        {
            return OnGameThread(() =>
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

        static T OnGameThread<T>(Func<T> read)
        {
            if (!Static.IsInitialized)
                return default(T);
            T result = default(T);
            Static.Game.Platform.GameThreadEnvironment.SynchronizationContext.Send(_ => result = read(), null);
            return result;
        }

        static T Wait<T>(string what, Task<T> task)
        {
            if (!task.Wait(Timeout))
                throw new TimeoutException("the game did not give " + what + " in " + Timeout);
            return task.Result;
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
}
