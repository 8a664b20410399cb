using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using BrivaRix.Common;
using BrivaRix.Common.FeaturesChecker;
using Slots.Common;
using Slots.Common.Authentication;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Exceptions;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Gifts;
using Slots.Common.Lobby.Model.UserInfo;
using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Utils;
using Xunit;
using StandIn = GameServer;

namespace BrivaRix.Tests.BrivaRix.Common
{
    /// <summary>
    /// The client's server layer against the game server stand-in, started in this process and
    /// reached through the proxy setting with the built-in Prod config, as the program reaches it.
    /// </summary>
    [Collection("Whole game")]
    public class ServerLayerTests
    {
        static readonly StandIn.World Server;

        // Runs before the first test, so the proxy is set before any request goes out.
        static ServerLayerTests()
        {
            Server = GameServerStandIn.World;
        }

        /// <summary>
        /// One player's device: its settings and the client's server layer, as the bootstrapper
        /// wires them. Run flushes the queued calls as the game does each frame.
        /// </summary>
        internal class Device : IHttpRequestProcessor, IIdService, INetworkConnectionManager, ISocialService
        {
            readonly HttpRequestProcessor _http = new HttpRequestProcessor();
            public readonly UserSettings Settings = new UserSettings(new MemoryStorage());
            public readonly DynamicConfig Config = new DynamicConfig(DynamicConfigGenerated.Map);
            public readonly IDeviceInfo Info = DispatchProxy.Create<IDeviceInfo, DeviceInfoAnswers>();
            public readonly SessionManager Sessions = new SessionManager();
            public readonly EventAggregator Events = new EventAggregator();
            public readonly GameSession Session;
            public readonly RequestManager Requests;
            public readonly UriResolver Uris;
            public readonly LobbyService Lobby;
            public readonly BonusService Bonuses;
            public readonly AuthenticationFlowFacade Auth;
            public int Posts;

            public Device()
            {
                Config.SetStage("Prod");
                Uris = new UriResolver(Config);
                Session = new GameSession(Info);
                Events.AddListener(Session);
                Requests = new RequestManager(new DtoFormatter(), Uris, this, new DebugDisplayStub());
                var factory = new RequestFactory(Settings, Info, this, Session, null);
                Lobby = new LobbyService(Sessions, Requests, factory, Info, Events, Uris, Session, this);
                Bonuses = new BonusService(Sessions, Requests, factory, Events);
                var users = new UserService(Sessions, Requests, factory, Events, null, Info);
                Auth = new AuthenticationFlowFacade(users, Settings, this, Session, Events, Sessions, this);
            }

            public async Task<T> Run<T>(Task<T> task)
            {
                while (!task.IsCompleted)
                {
                    Requests.ForceMakeRequests();
                    await Task.Delay(2);
                }
                return await task;
            }

            public Task Run(Task task) => Run(task.ContinueWith(t => { t.GetAwaiter().GetResult(); return 0; }));

            public async Task LogInAsGuest()
            {
                Settings.AuthenticationGuid = Guid.NewGuid().ToString();
                Assert.IsType<SuccessfullLoginResult>(await Run(Auth.LoginWithAsync(CredentialType.Guest)));
            }

            public Task<string> PostJsonAsync(string uri, string json)
            {
                Posts++;
                return _http.PostJsonAsync(uri, json);
            }

            public string GetUdid() => "udid";
            public string GetNativeUdid() => "udid";
            public event Action<NetworkConnection> Changed = delegate { };
            public NetworkConnection ConnectionType => NetworkConnection.Wifi;
            public void CheckConnection() { }
            public bool IsLogged() => false;
            public Task Login() => throw new InvalidOperationException("no social network here");
            public Task Logout() => Task.CompletedTask;
            public Task<SocialNetworkUserInfo> GetMe() => throw new InvalidOperationException("no social network here");
            public bool IsSharingEnabled() => false;
            public Task<bool> RestoreLogin() => Task.FromResult(false);
            public Task<SocialNetworkFriend[]> GetFriends() => throw new InvalidOperationException("no social network here");
            public Task<SocialNetworkFriend[]> GetInvitableFriends(int width, int height, List<string> invitedFriends) => throw new InvalidOperationException("no social network here");
            public Task InviteToApp(string message, bool showSelector, IList<string> friendIds) => throw new InvalidOperationException("no social network here");
            public Task<List<string>> CheckPermissions(List<string> permissions) => Task.FromResult(permissions);
            public Task<bool> IsPermissionsGranted(List<string> permissions) => Task.FromResult(false);
            public Task RequestNewPermissions(List<string> permissions) => throw new InvalidOperationException("no social network here");
            public Task PostToWall(PostToWallParams parameters) => throw new InvalidOperationException("no social network here");
            public void LogFBEvent(string eventName) { }
            public string GetUserAvatarUri(string userSnId, int width, int height) => null;
        }

        internal class UriResolver : RequestUriResolverBase
        {
            public UriResolver(DynamicConfig config) : base(config) { }
            public override string GetPaymentCallbackUri() => BasePath + DynamicConfig.Get<string>("servers:payment_callback_url_android");
        }

        public class DeviceInfoAnswers : DispatchProxy
        {
            protected override object Invoke(MethodInfo method, object[] args) =>
                method.Name == "get_ApplicationVersion" ? "1.0"
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }

        class MemoryStorage : IKeyValueStorage
        {
            readonly Dictionary<string, object> _values = new Dictionary<string, object>();
            public T Get<T>(string key, T defaultValue = default(T)) { object v; return _values.TryGetValue(key, out v) ? (T)v : defaultValue; }
            public void Put<T>(string key, T value) { _values[key] = value; }
            public bool Contains(string key) { return _values.ContainsKey(key); }
            public void Remove(string key) { _values.Remove(key); }
            public void Clear() { _values.Clear(); }
        }

        /// <summary>
        /// A new guest logs in through the login flow and gets a session and the starting coins;
        /// the lobby's user info, games and daily bonus, started together, go in one request; the
        /// feature checker reads the features the server has on.
        /// </summary>
        [Fact]
        public async Task AGuestLogsInAndTheLobbyDataArrivesInOneBatch()
        {
            var device = new Device();
            await device.LogInAsGuest();
            Assert.NotNull(device.Sessions.SessionId);
            Assert.Equal(AuthenticationState.Anonym, device.Session.AuthenticationState);
            Assert.Equal(StandIn.World.GuestStartCoins, device.Session.CurrentCoins);

            var posts = device.Posts;
            var userInfo = device.Lobby.GetUserInfoAsync();
            var games = device.Lobby.GetGamesInfoAsync();
            var dailyBonus = device.Lobby.GetDailyBonusInfoAsync("whell_fortune");
            await device.Run(Task.WhenAll(userInfo, games, dailyBonus));
            Assert.Equal(posts + 1, device.Posts);
            Assert.Equal(0, userInfo.Result.userInfo.timeTillNextDailyBonus);
            Assert.Equal(1, device.Session.CurrentLevel);
            Assert.Equal(Slots.Common.Lobby.Model.UserInfo.FeatureStatus.Enabled, userInfo.Result.userInfo.GetFeature<XPMultiplier>().Status);
            Assert.Contains(games.Result.games[0].subGames, g => g.gameSubTypeId == 52);
            Assert.Same(dailyBonus.Result, device.Session.DailyBonusInfo);
            Assert.True(dailyBonus.Result.segments.Count >= 7);

            Server.DisabledFeatures.Add((int)FeatureType.GoldenRoom);
            var features = new FeaturesChecker(device.Config, device.Info, device.Uris, device.Session);
            await features.LoadFeatureStatuses();
            Assert.True(features.IsEnabled(FeatureType.SaContests));
            Assert.False(features.IsEnabled(FeatureType.GoldenRoom));
        }

        /// <summary>
        /// The hourly bonus pays once per interval: a second collect is refused and the balance
        /// grew by one bonus.
        /// </summary>
        [Fact]
        public async Task CollectingTheHourlyBonusTwicePaysOnce()
        {
            var device = new Device();
            await device.LogInAsGuest();
            var hourly = (await device.Run(device.Bonuses.GetUserBonusesAsync())).userBonuses.Find(b => b.bonusType == "SPECIAL_BONUS");

            var collected = await device.Run(device.Bonuses.CollectUserBonusAsync(hourly.bonusId, ""));
            Assert.Equal("SUCCESSFUL", collected.bonusOperationStatus);
            Assert.Equal(3600, collected.bonusInfo.timeToNextBonus);
            var again = await Assert.ThrowsAsync<ApiRequestException>(() => device.Run(device.Bonuses.CollectUserBonusAsync(hourly.bonusId, "")));
            Assert.Equal(2002, again.ErrorCode);

            var info = await device.Run(device.Lobby.GetUserInfoAsync());
            Assert.Equal(StandIn.World.GuestStartCoins + hourly.bonusValue, info.userInfo.balance);
        }

        /// <summary>
        /// A shared post's coupon is taken once per player: the second collect gives 1007, an
        /// unknown token 1001, and gaining pays the coupon once.
        /// </summary>
        [Fact]
        public async Task ACouponCollectedTwiceGivesItsError()
        {
            var sender = new Device();
            await sender.LogInAsGuest();
            var coupon = (await sender.Run(sender.Lobby.CreateCouponAsync((int)CouponType.Coins, true))).coupon;
            Assert.Matches(@"^\d+_\d+_\d+_\d+$", coupon.couponToken);

            var taker = new Device();
            await taker.LogInAsGuest();
            await taker.Run(taker.Lobby.CollectCoupon(coupon));
            var again = await Assert.ThrowsAsync<ApiRequestException>(() => taker.Run(taker.Lobby.CollectCoupon(coupon)));
            Assert.Equal(1007, again.ErrorCode);
            var unknown = await Assert.ThrowsAsync<ApiRequestException>(() => taker.Run(taker.Lobby.CollectCoupon(new Coupon { couponToken = "1_1_1_1" })));
            Assert.Equal(1001, unknown.ErrorCode);

            Assert.Equal(coupon.giftTypeValue, (await taker.Run(taker.Lobby.GainCoupon(coupon))).coupon.giftTypeValue);
            await Assert.ThrowsAsync<ApiRequestException>(() => taker.Run(taker.Lobby.GainCoupon(coupon)));
            var info = await taker.Run(taker.Lobby.GetUserInfoAsync());
            Assert.Equal(StandIn.World.GuestStartCoins + long.Parse(coupon.giftTypeValue), info.userInfo.balance);
        }

        /// <summary>
        /// The server's refusals become the exceptions RequestFacade answers: a session replaced
        /// by a newer login of the same guest and an unknown one are lost sessions, maintenance is
        /// maintenance (and the maintenance page says so), and no server is no response.
        /// </summary>
        [Fact]
        public async Task ServerRefusalsBecomeTheExceptionsTheFacadeAnswers()
        {
            var first = new Device();
            await first.LogInAsGuest();
            var second = new Device();
            second.Settings.AuthenticationGuid = first.Settings.AuthenticationGuid;
            Assert.IsType<SuccessfullLoginResult>(await second.Run(second.Auth.LoginWithAsync(CredentialType.Guest)));
            Assert.Equal(first.Session.SessionInfo.userDbId, second.Session.SessionInfo.userDbId);

            var replaced = await Assert.ThrowsAsync<SessionLostException>(() => first.Run(first.Lobby.GetUserInfoAsync()));
            Assert.Equal(-1101, replaced.ErrorCode);
            second.Sessions.Start(new SessionInfo { sessionId = "stale" });
            var unknown = await Assert.ThrowsAsync<SessionLostException>(() => second.Run(second.Lobby.GetUserInfoAsync()));
            Assert.Equal(-1102, unknown.ErrorCode);

            var maintenanceChecker = new MaintenanceChecker(first.Uris);
            Server.Maintenance = true;
            try
            {
                await Assert.ThrowsAsync<MaintenanceModeException>(() => first.Run(first.Auth.LoginWithAsync(CredentialType.Guest)));
                Assert.True(await maintenanceChecker.CheckMaintenanceModeAsync());
            }
            finally
            {
                Server.Maintenance = false;
            }
            Assert.False(await maintenanceChecker.CheckMaintenanceModeAsync());

            var noServer = new RequestManager(new DtoFormatter(), new UriResolver(NoServerConfig()), first, new DebugDisplayStub());
            var call = noServer.SendAsync<object>(new ApiRequest(ServerEndpoint.Lobby, "LobbyService", "getUserInfo", "s", null));
            noServer.ForceMakeRequests();
            await Assert.ThrowsAsync<NoResponseException>(() => call);
        }

        // A config whose lobby server path is one the server does not answer.
        static DynamicConfig NoServerConfig()
        {
            var config = new DynamicConfig(DynamicConfig.Parse("common:\n  servers:\n    base_path: http://cc-fb-mobile.example\n    lobby_server_path: /no/server/here\n"));
            config.SetStage("Prod");
            return config;
        }
    }
}
