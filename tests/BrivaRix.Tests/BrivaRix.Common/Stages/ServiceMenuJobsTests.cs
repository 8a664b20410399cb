using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Views;
using Evtero;
using Evtero.Scene;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common.Stages
{
    /// <summary>
    /// The developer's service menu of the game started as the launcher starts it (MainActivity
    /// with its own bootstrapper and log targets), against the game server stand-in.
    /// </summary>
    [Collection("Whole game")]
    public class ServiceMenuJobsTests
    {
        /// <summary>
        /// A long touch in the screen's top left corner opens the service menu; its Send logs posts
        /// the run's log files to the log server and shows its reply, which names the files and
        /// bytes it got; the game goes on, back on its login.
        /// </summary>
        [Fact]
        public void SendLogsShowsTheLogServersReplyAndTheGameGoesOn()
        {
            var activity = PopupTests.Start();
            try
            {
                PopupTests.Wait("the login's guest button", () => PopupTests.Shown(FastString.Make("GuestBtn")));
                activity.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 2, 30, MetaState.None));
                activity.OnTouchEvent(MotionEvent.Obtain(0, 1500, MotionEventActions.Up, 2, 30, MetaState.None));
                PopupTests.Tap(activity, PopupTests.Wait("Send logs", () => PopupTests.Shown(FastString.Make("SendLogsBtn"))));

                var reply = PopupTests.Wait("the log server's reply", () => PopupTests.OnGameThread(() =>
                    (PopupTests.Shown(FastString.Make("line0")) as TextSceneObject)?.Text is string text && text.Length > 0 ? text : null));
                var runLog = new DirectoryInfo(Path.Combine(AppContext.BaseDirectory, "BrivaRix", "Log")).GetFiles()
                    .OrderByDescending(f => f.CreationTime).First();
                var got = Regex.Match(reply, @"^Received \d log file\(s\), \d+ bytes, from .*: log0 (\d+) bytes");
                Assert.True(got.Success, reply);
                Assert.InRange(long.Parse(got.Groups[1].Value), 1, runLog.Length);

                PopupTests.Tap(activity, PopupTests.Wait("the reply's button", () => PopupTests.Shown(FastString.Make("OkBtn"))));
                PopupTests.Wait("the service menu", () => PopupTests.Shown(FastString.Make("SendLogsBtn")));
                PopupTests.Tap(activity, PopupTests.Shown(FastString.Make("CloseBtn")));
                PopupTests.Wait("the login again", () => PopupTests.Shown(FastString.Make("GuestBtn")));
            }
            finally
            {
                activity.PerformPause();
                activity.PerformStop();
                activity.PerformDestroy();
            }
        }
    }
}
