using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common;
using BrivaRix.Tests.Evtero.Content;
using BrivaRix.Tests.Evtero.Graphics;
using Evtero;
using Evtero.Input;
using Evtero.Scene;
using Plugin.Common;
using Plugin.Common.Slot;
using Slots.Common;
using Slots.Common.Authentication;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Machines;
using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Utils;
using Xunit;
using StandIn = GameServer;

namespace BrivaRix.Tests.Plugin
{
    /// <summary>
    /// A guest's device against the test run's game server stand-in, reached through the proxy
    /// setting with the built-in Prod config: the client's server layer, the machine manager with
    /// its storage in a folder of its own, and the slot factory on a game whose thread is the GL
    /// thread; frames update the game and run what the awaits left. Runs on the GL thread.
    /// </summary>
    sealed class MachineRig : IDisposable
    {
        public static StandIn.World Server
        {
            get { return GameServerStandIn.World; }
        }

        public readonly GameThread Thread = new GameThread();
        public readonly SlotsGame Game;
        public readonly GameSession Session;
        public readonly SlotGameFactory Factory;
        public readonly MachineManager Machines;
        public readonly LobbyService Lobby;
        public readonly RequestManager Requests;
        readonly AuthenticationFlowFacade _auth;
        readonly UserSettings _settings = new UserSettings(new MemoryStorage());
        readonly string _folder = Path.Combine(Path.GetTempPath(), "machines-" + Guid.NewGuid().ToString("N"));
        readonly SynchronizationContext _hostContext = SynchronizationContext.Current;
        TimeSpan _total;

        public MachineRig(GLTestView view)
        {
            // The stand-in sets the proxy before the rig's first request goes out.
            _ = Server;
            SynchronizationContext.SetSynchronizationContext(Thread);
            var platform = (TestPlatform)ContentPlatform.Create(view.Device);
            platform.GameThreadEnvironment = Thread;
            Game = new SlotsGame(platform);

            var config = new DynamicConfig(DynamicConfigGenerated.Map);
            config.SetStage("Prod");
            var uris = new UriResolver(config);
            var info = DispatchProxy.Create<IDeviceInfo, DeviceAnswers>();
            var device = new Device();
            var sessions = new SessionManager();
            var events = new EventAggregator();
            Session = new GameSession(info);
            Requests = new RequestManager(new DtoFormatter(), uris, new HttpRequestProcessor(), new DebugDisplayStub());
            var requestFactory = new RequestFactory(_settings, info, device, Session, null);
            Lobby = new LobbyService(sessions, Requests, requestFactory, info, events, uris, Session, device);
            _auth = new AuthenticationFlowFacade(new UserService(sessions, Requests, requestFactory, events, null, info), _settings,
                device, Session, events, sessions, device);

            Factory = new SlotGameFactory(Game, new GameService(sessions, Requests, requestFactory), _settings, Session, null, info)
            {
                RequestFacade = new Facade(Requests)
            };
            Factory.SetCoordinateSystem(new Rectangle(0, 0, 1024, 768), false, false);
            Machines = new MachineManager(new DeviceSpaceChecker(info), new DownloadManager(new DeviceEnvironment()),
                new PackageManager(new MemoryStorage()), null, new RemotePackageProvider(uris, info), new FolderStorage(_folder), info,
                _settings, new ProgressReporter(events), device, Factory);
        }

        public StandIn.User Player
        {
            get { return Server.Users[Session.SessionInfo.userDbId]; }
        }

        /// <summary>A new guest logs in; the lobby's games are read.</summary>
        public GameType LogInAsGuest()
        {
            _settings.AuthenticationGuid = Guid.NewGuid().ToString();
            Assert.IsType<SuccessfullLoginResult>(Wait(_auth.LoginWithAsync(CredentialType.Guest)));
            return Wait(Lobby.GetGamesInfoAsync()).games.First(g => g.id == 1);
        }

        /// <summary>Flushes the queued calls and runs what the game thread was handed until the task ends.</summary>
        public T Wait<T>(Task<T> task)
        {
            Assert.True(Thread.RunUntil(() =>
            {
                Requests.ForceMakeRequests();
                return task.IsCompleted;
            }, TimeSpan.FromSeconds(10)), "the task did not end in 10 s");
            return task.GetAwaiter().GetResult();
        }

        public void Wait(Task task)
        {
            Wait(task.ContinueWith(t => { t.GetAwaiter().GetResult(); return 0; }));
        }

        /// <summary>Frames of 16 ms, each updating the game and running what the awaits left, until done holds.</summary>
        public void FramesUntil(Func<bool> done)
        {
            var deadline = DateTime.UtcNow.AddSeconds(15);
            while (!done())
            {
                Assert.True(DateTime.UtcNow < deadline, "the game did not get there in 15 s");
                _total += TimeSpan.FromMilliseconds(16);
                Game.Update(new GameTime(_total, TimeSpan.FromMilliseconds(16)));
                Requests.ForceMakeRequests();
                Thread.RunPending();
                System.Threading.Thread.Sleep(1);
            }
        }

        public void Tap(SceneObject button)
        {
            var at = new Touch(new Point((int)button.Model.WorldPosition.X + 10, (int)button.Model.WorldPosition.Y + 10), _total);
            var touches = (ITouchListener)Game.ComponentManager;
            touches.Begin(at);
            touches.End(at, at);
        }

        public void Dispose()
        {
            Game.Dispose();
            SynchronizationContext.SetSynchronizationContext(_hostContext);
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        /// <summary>The host's retrying facade as the game's: the call goes out with the queued ones at once.</summary>
        sealed class Facade : IRequestFacade
        {
            readonly RequestManager _requests;

            public Facade(RequestManager requests) => _requests = requests;

            public Task<T> CallAndRepeatWhileFails<T>(Func<Task<T>> task, CancellationToken cancelToken = default)
            {
                var call = task();
                _requests.ForceMakeRequests();
                return call;
            }

            public Task<T> SafeCall<T>(Func<Task<T>> task, CancellationToken cancelToken = default) => CallAndRepeatWhileFails(task, cancelToken);
        }

        sealed class UriResolver : RequestUriResolverBase
        {
            public UriResolver(DynamicConfig config) : base(config) { }
            public override string GetPaymentCallbackUri() => BasePath + DynamicConfig.Get<string>("servers:payment_callback_url_android");
        }

        /// <summary>A phone on Wi-Fi with room to spare, no social network.</summary>
        sealed class Device : IIdService, INetworkConnectionManager, ISocialService
        {
            public string GetUdid() => "udid";
            public string GetNativeUdid() => "udid";
            public event Action<NetworkConnection> Changed = delegate { };
            public NetworkConnection ConnectionType => NetworkConnection.Wifi;
            public void CheckConnection() { }
            public bool IsLogged() => false;
            public Task Login() => throw new InvalidOperationException();
            public Task Logout() => Task.CompletedTask;
            public Task<SocialNetworkUserInfo> GetMe() => throw new InvalidOperationException();
            public bool IsSharingEnabled() => false;
            public Task<bool> RestoreLogin() => Task.FromResult(false);
            public Task<SocialNetworkFriend[]> GetFriends() => throw new InvalidOperationException();
            public Task<SocialNetworkFriend[]> GetInvitableFriends(int width, int height, List<string> invitedFriends) => throw new InvalidOperationException();
            public Task InviteToApp(string message, bool showSelector, IList<string> friendIds) => throw new InvalidOperationException();
            public Task<List<string>> CheckPermissions(List<string> permissions) => Task.FromResult(permissions);
            public Task<bool> IsPermissionsGranted(List<string> permissions) => Task.FromResult(false);
            public Task RequestNewPermissions(List<string> permissions) => throw new InvalidOperationException();
            public Task PostToWall(PostToWallParams parameters) => throw new InvalidOperationException();
            public void LogFBEvent(string eventName) { }
            public string GetUserAvatarUri(string userSnId, int width, int height) => null;
        }

        public class DeviceAnswers : DispatchProxy
        {
            protected override object Invoke(MethodInfo method, object[] args) =>
                method.Name == "get_ApplicationVersion" ? "1.0"
                : method.Name == "get_AvailableDeviceFreeSpace" ? (object)(1L << 30)
                : method.Name == "get_ResourcesSize" ? new Size(1024, 768)
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }

        sealed class MemoryStorage : IKeyValueStorage
        {
            readonly Dictionary<string, object> _values = new Dictionary<string, object>();
            public T Get<T>(string key, T defaultValue = default) => _values.TryGetValue(key, out var v) ? (T)v : defaultValue;
            public void Put<T>(string key, T value) => _values[key] = value;
            public bool Contains(string key) => _values.ContainsKey(key);
            public void Remove(string key) => _values.Remove(key);
            public void Clear() => _values.Clear();
        }

        /// <summary>The device's download storage as a folder.</summary>
        sealed class FolderStorage : Slots.Common.Machines.IStorage
        {
            readonly string _root;

            public FolderStorage(string root)
            {
                _root = root;
                Directory.CreateDirectory(root);
            }

            string Full(string path) => Path.Combine(_root, path);
            public Stream OpenFile(string path) => File.Open(Full(path), FileMode.OpenOrCreate, FileAccess.ReadWrite);
            public Stream OpenRead(string path) => File.Exists(Full(path)) ? File.OpenRead(Full(path)) : null;
            public bool FileExists(string path) => File.Exists(Full(path));
            public int GetFileSize(string path) => File.Exists(Full(path)) ? (int)new FileInfo(Full(path)).Length : 0;
            public void DeleteFile(string path) => File.Delete(Full(path));
            public void CopyFile(string srcFile, string dstFile) => File.Copy(Full(srcFile), Full(dstFile));
            public void RenameFile(string srcFile, string dstFile) => File.Move(Full(srcFile), Full(dstFile));
            public void ApplyPlatformAttributes(string path) { }
        }
    }
}
