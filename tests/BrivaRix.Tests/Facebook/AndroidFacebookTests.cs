using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Evtero;
using Evtero.Android;
using Facebook;
using Facebook.Android;
using Xunit;

namespace BrivaRix.Tests.Facebook
{
    /// <summary>
    /// The game's Facebook layer on the game's activity, signing in to the SDK stand-in as the user
    /// the test's user file names.
    /// </summary>
    [Collection("Facebook")]
    public class AndroidFacebookTests : IDisposable
    {
        const string AppId = "1234567890";

        readonly string userFile = Path.Combine(Path.GetTempPath(), "facebook-user-" + Guid.NewGuid().ToString("N") + ".json");

        public AndroidFacebookTests()
        {
            Environment.SetEnvironmentVariable("FACEBOOK_USER_FILE", userFile);
        }

        public void Dispose()
        {
            File.Delete(userFile);
            File.Delete(userFile + ".token");
        }

        [Fact(Timeout = 10000)]
        public async Task LogsInAndReadsTheUserAndFriends()
        {
            WriteUser("");
            var facebook = NewFacebook();
            await facebook.Authenticate(new List<string> { FacebookPermission.EMAIL, FacebookPermission.FRIENDS });
            Assert.True(facebook.IsLogged());

            var me = await facebook.DoRequestMe();
            Assert.Equal(("100001", "Ann", "Lee", "Ann Lee", "ann@example.com"), (me.Id, me.FirstName, me.LastName, me.Name, me.Email));
            Assert.Equal(21, me.AgeMin);

            var friends = await facebook.GetFriends();
            Assert.Equal(("100002", "Bob Ray", "http://example.com/bob.png"), (friends.Single().Id, friends.Single().Name, friends.Single().PictureUri));
            var invitable = await facebook.GetInvitableFriends(50, 50, new List<string> { "inv1" });
            Assert.Equal(new[] { "Dee Fox" }, invitable.Select(f => f.Name));
            // The requests dialog invites them; with no one to invite the user can only back out.
            await facebook.ShowRequestDialog("Play with me", invitable.Select(f => f.Id).ToList(), null, false);
            await Assert.ThrowsAsync<FacebookUserCancelledException>(() => facebook.ShowRequestDialog("Play with me", new List<string>(), null, true));
        }

        [Fact(Timeout = 10000)]
        public async Task ARefusedPermissionAndACancelledLoginComeBackAsTheirExceptions()
        {
            WriteUser(@", ""refused_permissions"": [""publish_actions""]");
            var facebook = NewFacebook();
            await facebook.Authenticate(new List<string> { FacebookPermission.EMAIL });

            var refused = await Assert.ThrowsAsync<OperationCanceledException>(() => facebook.RequestNewPermissions(new List<string> { FacebookPermission.PUBLISH }));
            Assert.IsType<FacebookUserCancelledException>(refused.InnerException);
            Assert.Equal(new[] { FacebookPermission.PUBLISH }, await facebook.CheckPermissions(new List<string> { FacebookPermission.EMAIL, FacebookPermission.PUBLISH }));
            // Without the permission Facebook refuses the post.
            await Assert.ThrowsAsync<FacebookAppException>(() => facebook.PostToWall(new Dictionary<string, object> { { "message", "Big win!" } }));

            WriteUser(@", ""cancel_login"": true");
            await Assert.ThrowsAsync<FacebookUserCancelledException>(() => facebook.Authenticate(new List<string> { FacebookPermission.EMAIL }));
            Assert.False(facebook.IsLogged());
        }

        [Fact(Timeout = 10000)]
        public async Task TheNextStartOpensTheKeptSessionUntilLogout()
        {
            WriteUser("");
            await NewFacebook().Authenticate(new List<string> { FacebookPermission.EMAIL });

            // The game starts again: a new activity opens the session kept from the login, without UI.
            var again = NewFacebook();
            var restored = await again.RestoreSessionFromCache();
            Assert.NotNull(restored);
            await again.OpenRestoredSession(restored);
            Assert.True(again.IsLogged());
            Assert.Equal("ann@example.com", (await again.DoRequestMe()).Email);

            await again.Logout();
            Assert.False(again.IsLogged());
            Assert.Null(await NewFacebook().RestoreSessionFromCache());
        }

        static AndroidFacebook NewFacebook()
        {
            return new AndroidFacebook(new GameActivity()) { ApplicationID = AppId };
        }

        void WriteUser(string settings)
        {
            File.WriteAllText(userFile, @"{ ""id"": ""100001"", ""first_name"": ""Ann"", ""last_name"": ""Lee"", ""email"": ""ann@example.com"",
                ""age_range"": { ""min"": 21 },
                ""friends"": [ { ""id"": ""100002"", ""name"": ""Bob Ray"", ""picture"": ""http://example.com/bob.png"" } ],
                ""invitable_friends"": [ { ""id"": ""inv1"", ""name"": ""Cid Dunn"" }, { ""id"": ""inv2"", ""name"": ""Dee Fox"" } ]" + settings + " }");
        }

        /// <summary>The game's activity; these tests don't start its game.</summary>
        sealed class GameActivity : AndroidActivity
        {
            public override void SetupOptions(AndroidInitOptions options)
            {
            }

            public override Game CreateGame()
            {
                throw new NotSupportedException("these tests run no game");
            }
        }
    }
}
