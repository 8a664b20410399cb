using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;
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
        /// bytes it got; the game goes on: from its login, the guest reaches the lobby.
        /// </summary>
        [Fact]
        public void SendLogsShowsTheLogServersReplyAndTheGameGoesOn()
        {
            using (var phone = new Phone())
            {
                phone.WaitForStage<PreLobbyStage>();
                phone.WaitUntil(() => Phone.Top() != null && Phone.Top().FindById<SceneObject>("GuestBtn") != null);
                phone.OpenTheServiceMenu();
                phone.Tap("SendLogsBtn");

                string reply = null;
                phone.WaitUntil(() => !string.IsNullOrEmpty(reply = Phone.Top().FindById<TextSceneObject>("line0")?.Text));
                var runLog = new DirectoryInfo(Path.Combine(AppContext.BaseDirectory, "BrivaRix", "Log")).GetFiles()
                    .OrderByDescending(f => f.CreationTime).First();
                var got = Regex.Match(reply, @"^Received \d log file\(s\), \d+ bytes, from .*: log0 (\d+) bytes");
                Assert.True(got.Success, reply);
                Assert.InRange(long.Parse(got.Groups[1].Value), 1, runLog.Length);

                phone.Tap("OkBtn");
                phone.WaitUntil(() => Phone.Top().FindById<SceneObject>("SendLogsBtn") != null);
                phone.Tap("CloseBtn");
                phone.Tap("GuestBtn");
                phone.WaitForStage<LobbyStage>();
            }
        }
    }
}
