using System.Threading;
using Android.Views;
using BrivaRix.Common.Stages.Lobby;
using Evtero;
using Evtero.Scene;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common.Stages
{
    /// <summary>The lobby's pages under the player's finger, on a phone against the game server stand-in.</summary>
    [Collection("Whole game")]
    public class LobbyScrollTests
    {
        /// <summary>A machine of the lobby's second page, beyond the screen's right edge until the pages move.</summary>
        const int SecondPageMachine = 61;

        /// <summary>
        /// A slow drag from right to left in the empty band under the machines moves the pages
        /// with the finger; once they settle, the second page's machine stands on the screen and
        /// a touch opens it (the offer to unlock it, as the player's level is below its own).
        /// </summary>
        [Fact]
        public void ADragBringsTheSecondPageAndATouchOpensItsMachine()
        {
            using (var phone = new Phone())
            {
                var lobby = phone.LogIn();
                phone.PassTheWelcome();
                SceneObject Machine() => lobby.Screen.SceneObject.FindById<SceneObject>("Game" + SecondPageMachine);
                bool OnScreen() => Machine().BoundingRectangle() is var at && at.X >= 0 && at.X + at.Width <= 1024;
                phone.WaitUntil(() => Machine() != null);
                Assert.False(phone.OnGameThread(OnScreen));

                Drag(phone, new Point(900, 560), new Point(200, 560));

                phone.WaitUntil(OnScreen);
                phone.Tap(Machine);
                phone.WaitUntil(() => Phone.Top().FindById<SceneObject>("UnlockGameBtn") != null);
                Assert.True(phone.OnGameThread(OnScreen));
            }
        }

        /// <summary>
        /// The finger goes down, moves in 80 steps over a second and a half, and comes up, as
        /// Android hands the activity a drag.
        /// </summary>
        static void Drag(Phone phone, Point from, Point to)
        {
            const int Steps = 80;
            phone.Activity.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, from.X, from.Y, MetaState.None));
            for (var i = 1; i <= Steps; i++)
            {
                Thread.Sleep(1500 / Steps);
                phone.Activity.OnTouchEvent(MotionEvent.Obtain(0, i * 1500 / Steps, MotionEventActions.Move,
                    from.X + (to.X - from.X) * i / Steps, from.Y + (to.Y - from.Y) * i / Steps, MetaState.None));
            }
            phone.Activity.OnTouchEvent(MotionEvent.Obtain(0, 1500, MotionEventActions.Up, to.X, to.Y, MetaState.None));
        }
    }
}
