using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using BrivaRix.Common;
using Evtero;
using Evtero.Android;
using Facebook;
using Facebook.Android;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common.Social
{
    /// <summary>
    /// The game's social service over the game's Facebook layer, signed in to the SDK stand-in as
    /// the user the test's user file names.
    /// </summary>
    [Collection("Facebook")]
    public class FacebookServiceTests : IDisposable
    {
        readonly string userFile = Path.Combine(Path.GetTempPath(), "facebook-user-" + Guid.NewGuid().ToString("N") + ".json");
        readonly FacebookService service;

        public FacebookServiceTests()
        {
            Environment.SetEnvironmentVariable("FACEBOOK_USER_FILE", userFile);
            var config = new DynamicConfig(DynamicConfigGenerated.Map);
            config.SetStage("Prod");
            var activity = new GameActivity();
            service = new FacebookService(config, () => new AndroidFacebook(activity), new MemoryStorage());
        }

        public void Dispose()
        {
            File.Delete(userFile);
            File.Delete(userFile + ".token");
        }

        [Fact(Timeout = 10000)]
        public async Task ListsFriendsInvitesAndPostsToTheWall()
        {
            WriteUser("");
            await service.Login();
            var me = await service.GetMe();
            Assert.Equal(("100001", "Ann", "Lee", "ann@example.com"), (me.Id, me.FirstName, me.LastName, me.Email));

            var friend = (await service.GetFriends()).Single();
            Assert.Equal(("100002", "Bob Ray"), (friend.Id, friend.Name));
            Assert.Equal("http://graph.facebook.com/v2.2/100002/picture?width=40&height=30", friend.GetAvatarUri(new Size(40, 30)));
            var invitable = (await service.GetInvitableFriends(50, 50, new List<string> { "inv1" })).Single();
            Assert.Equal(("Dee Fox", "http://example.com/dee.png"), (invitable.Name, invitable.GetAvatarUri(new Size(50, 50))));
            await service.InviteToApp("Play with me", false, new[] { invitable.Id });

            Assert.True(service.IsSharingEnabled());
            await service.PostToWall(new PostToWallParams { Title = "Big win", PictureUrl = "http://example.com/win.png", LinkUrl = "http://example.com/?et=1", Description = "Ann won", Action = "{}" });
            var post = (await ReadWall())["data"][0];
            Assert.Equal(("Big win", "http://example.com/win.png", "http://example.com/?et=1", "Ann won"),
                ((string)post["name"], (string)post["picture"], (string)post["link"], (string)post["description"]));
        }

        /// <summary>
        /// The player refusing the game leave to post, or backing out of the login, is a
        /// SocialNetworkException, which is what the game's callers catch; sharing is no longer
        /// offered after the refusal.
        /// </summary>
        [Fact(Timeout = 10000)]
        public async Task ARefusedPermissionAndACancelledLoginComeBackAsSocialNetworkExceptions()
        {
            WriteUser(@", ""refused_permissions"": [""publish_actions""]");
            await service.Login();
            var refused = await Assert.ThrowsAsync<SocialNetworkException>(() => service.PostToWall(new PostToWallParams { Title = "Big win" }));
            Assert.IsType<FacebookUserCancelledException>(refused.InnerException.InnerException);
            Assert.Empty((await ReadWall())["data"].AsArray());
            Assert.False(service.IsSharingEnabled());

            await service.Logout();
            WriteUser(@", ""cancel_login"": true");
            Assert.IsType<FacebookUserCancelledException>((await Assert.ThrowsAsync<SocialNetworkException>(() => service.Login())).InnerException);
            Assert.False(service.IsLogged());
        }

        /// <summary>The posts on the wall of the session's user, newest first.</summary>
        static Task<JsonNode> ReadWall()
        {
            var wall = new TaskCompletionSource<JsonNode>();
            new Xamarin.Facebook.Request(Xamarin.Facebook.Session.ActiveSession, "me/feed", null, Xamarin.Facebook.HttpMethod.Get, new WallCallback(wall)).ExecuteAsync();
            return wall.Task;
        }

        void WriteUser(string settings)
        {
            File.WriteAllText(userFile, @"{ ""id"": ""100001"", ""first_name"": ""Ann"", ""last_name"": ""Lee"", ""email"": ""ann@example.com"",
                ""friends"": [ { ""id"": ""100002"", ""name"": ""Bob Ray"" } ],
                ""invitable_friends"": [ { ""id"": ""inv1"", ""name"": ""Cid Dunn"" }, { ""id"": ""inv2"", ""name"": ""Dee Fox"", ""picture"": ""http://example.com/dee.png"" } ]" + settings + " }");
        }

        sealed class WallCallback : Java.Lang.Object, Xamarin.Facebook.Request.ICallback
        {
            readonly TaskCompletionSource<JsonNode> wall;

            public WallCallback(TaskCompletionSource<JsonNode> wall)
            {
                this.wall = wall;
            }

            public void OnCompleted(Xamarin.Facebook.Response response)
            {
                wall.SetResult(JsonNode.Parse(response.GraphObject.InnerJSONObject.ToString()));
            }
        }

        sealed class MemoryStorage : IKeyValueStorage
        {
            readonly Dictionary<string, object> values = new Dictionary<string, object>();
            public T Get<T>(string key, T defaultValue = default(T)) { object v; return values.TryGetValue(key, out v) ? (T)v : defaultValue; }
            public void Put<T>(string key, T value) { values[key] = value; }
            public bool Contains(string key) { return values.ContainsKey(key); }
            public void Remove(string key) { values.Remove(key); }
            public void Clear() { values.Clear(); }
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
