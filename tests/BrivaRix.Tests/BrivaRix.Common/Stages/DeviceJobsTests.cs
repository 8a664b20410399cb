using System;
using System.Collections.Concurrent;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;
using BrivaRix.Common.Stages.Slot;
using Evtero;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using GameServer;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common.Stages
{
    /// <summary>
    /// The phone's own parts in the game's jobs, on a phone against the game server stand-in: its
    /// back key, its on-screen keyboard and its browser, as they reach the main activity.
    /// </summary>
    [Collection("Whole game")]
    public class DeviceJobsTests
    {
        static DeviceJobsTests()
        {
            var filter = new IntentFilter(Intent.ActionView);
            filter.AddDataScheme("http");
            filter.AddDataScheme("https");
            global::Android.Content.PM.PackageManager.InstallActivity(typeof(Browser), filter);
        }

        /// <summary>The phone's browser: it opens the links it is started with and the player comes back.</summary>
        sealed class Browser : Activity
        {
            public static readonly ConcurrentQueue<string> Opened = new ConcurrentQueue<string>();

            protected override void OnCreate(Bundle savedInstanceState)
            {
                Opened.Enqueue(Intent.Data.ToString());
                Finish();
            }
        }

        /// <summary>The back key pressed and let go, as the system sends it to the activity.</summary>
        internal static void Back(Phone phone)
        {
            phone.Activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.Back) { Flags = KeyEventFlags.FromSystem });
            phone.Activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, Keycode.Back) { Flags = KeyEventFlags.FromSystem });
        }

        /// <summary>A key of the on-screen keyboard, down and up, as it sends them to the activity.</summary>
        static void Key(Phone phone, Keycode code, char typed = '\0')
        {
            phone.Activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, code) { UnicodeChar = typed });
            phone.Activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, code) { UnicodeChar = typed });
        }

        static void Type(Phone phone, string digits)
        {
            foreach (var digit in digits)
                Key(phone, Keycode.Num0 + (digit - '0'), digit);
        }

        /// <summary>
        /// In a machine the back key first closes the contest's welcome popup, then goes back to
        /// the lobby; in the lobby with nothing open it ends the activity, as Android's back does.
        /// </summary>
        [Fact]
        public void TheBackKeyClosesAPopupLeavesAMachineAndEndsTheGameInTheLobby()
        {
            using (var phone = new Phone())
            {
                var lobby = phone.LogIn();
                phone.PassTheWelcome();
                phone.OpenMachine<SlotStage>(lobby, 38);
                phone.WaitUntil(() => Phone.Top().FindById<SceneObject>("PlayNowBtn") != null);

                Back(phone);
                phone.WaitUntil(() => Phone.Top().FindById<SceneObject>("PlayNowBtn") == null);
                Assert.IsType<SlotStage>(phone.Stages.CurrentStage);
                Back(phone);
                LobbyStage back = null;
                phone.WaitUntil(() => (back = phone.Stages.CurrentStage as LobbyStage) != null && back != lobby && Phone.Top().FindById<SceneObject>("BuyBtn") != null);
                Assert.False(phone.Activity.IsFinishing);

                Back(phone);
                phone.WaitUntil(() => phone.Activity.IsFinishing);
            }
        }

        /// <summary>
        /// MENU, SETTINGS, ENTER TOKEN: the token typed on the phone's keyboard (a slip taken back
        /// with Del, Enter to close the keyboard) goes to the server with RESTORE, which restores
        /// the account it was sent for onto this phone.
        /// </summary>
        [Fact]
        public void ATokenTypedOnThePhonesKeyboardRestoresItsAccount()
        {
            var world = GameServerStandIn.World;
            var token = new Random().Next(100000000, 999999999).ToString();
            var restored = new RestoreToken { Token = token, Email = "old@example.com", User = world.NewUser("old-" + token, null), Created = DateTime.UtcNow };
            world.RestoreTokens[token] = restored;
            using (var phone = new Phone())
            {
                phone.LogIn();
                phone.PassTheWelcome();
                phone.Tap("RightBtn");
                phone.Tap("OptionsBtn");
                phone.Tap("EnterTokenBtn");
                phone.WaitUntil(() => Phone.Top().FindById<TTFTextEdit>("EMailText") != null);

                Type(phone, token.Substring(0, 4) + "7");
                Key(phone, Keycode.Del);
                Type(phone, token.Substring(4));
                Key(phone, Keycode.Enter);
                phone.Tap("SendBtn");
                phone.Tap("OkBtn");

                phone.WaitForStage<PreLobbyStage>();
                Assert.True(restored.Used);
            }
        }

        /// <summary>
        /// MENU, ABOUT: PRIVACY and TERMS open their pages in the phone's browser, and the popup
        /// stays for the next touch.
        /// </summary>
        [Fact]
        public void TheAboutLinksOpenInThePhonesBrowser()
        {
            using (var phone = new Phone())
            {
                phone.LogIn();
                phone.PassTheWelcome();
                phone.Tap("RightBtn");
                phone.Tap("AboutBtn");
                var opened = Browser.Opened.Count;

                phone.Tap("PrivacyPolicyBtn");
                phone.WaitUntil(() => Browser.Opened.Count == opened + 1);
                phone.Tap("TermsOfServiceBtn");
                phone.WaitUntil(() => Browser.Opened.Count == opened + 2);

                Assert.Equal(new[] { "http://company.example/privacy-policy.html", "http://company.example/terms-of-service.html" },
                    Browser.Opened.Skip(opened));
            }
        }
    }
}
