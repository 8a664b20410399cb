using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content.PM;
using Android.Views;
using BrivaRix.Common;
using BrivaRix.Common.Bootstrapper;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;
using Evtero;
using Evtero.Android;
using Evtero.Scene;
using Facebook.Android;
using NLog.Targets;
using Slots.Android;
using Slots.Android.Notifications;
using Slots.Android.Payments;
using Slots.Common;
using Slots.Common.AdExchange;
using Slots.Common.Analytics;
using Slots.Common.Config;
using Slots.Common.Lobby;
using Slots.Common.DeviceInfo;
using Slots.Common.Machines;
using Slots.Common.Network;
using Slots.Common.Notifications;
using Slots.Common.Payments;
using Slots.Common.Utils;
using Facebook;

namespace BrivaRix.Tests.BrivaRix.Common.Stages
{
    /// <summary>
    /// A phone running the program: its activity started as Android starts one, the game made on
    /// the activity's platform with a bootstrapper that registers the phone's services, the game
    /// server stand-in behind the proxy setting, and the player's finger on the screen.
    /// </summary>
    sealed class Phone : IDisposable
    {
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

        public readonly GameActivity Activity;

        public Phone()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                throw new InvalidOperationException("this test draws with OpenGL and needs an X display: set DISPLAY");
            _ = GameServerStandIn.World;
            _ = AndroidDataFolder.Folder;
            InstallPackage();
            Activity = new GameActivity();
            Activity.PerformCreate(null);
            Activity.PerformStart();
            Activity.PerformResume();
            Activity.OnWindowFocusChanged(true);
        }

        public StageManager Stages
        {
            get { return Activity.Bootstrapper.Container.Resolve<StageManager>(); }
        }

        public T Resolve<T>()
        {
            return Activity.Bootstrapper.Container.Resolve<T>();
        }

        /// <summary>Waits until the stage running is of the given type.</summary>
        public T WaitForStage<T>() where T : StageBase
        {
            T stage = null;
            WaitUntil(() => Activity.Game != null && Activity.Game.Started.IsCompleted && (stage = Stages.CurrentStage as T) != null);
            return stage;
        }

        /// <summary>Logs in with the login's button (the guest's or Facebook's) and waits for the lobby.</summary>
        public LobbyStage LogIn(string button = "GuestBtn")
        {
            WaitForStage<PreLobbyStage>();
            Tap(button);
            return WaitForStage<LobbyStage>();
        }

        /// <summary>
        /// The lobby's welcome: a new player's bonus, the daily bonus wheel collected, the
        /// banner's message and the login offer closed, and the lobby's first run over.
        /// </summary>
        public void PassTheWelcome(bool newPlayer = true)
        {
            if (newPlayer)
                Tap("CollectBtn");
            Tap("SpinButton");
            Tap("CollectCheckbox");
            Tap("CloseBtn");
            WaitUntil(() => Resolve<PersonalOffersService>().ActiveGameOffer != null);
            Tap("CloseBtn");
            WaitUntil(() => !Resolve<UserSettings>().FirstLobbyRun);
        }

        public void WaitUntil(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!OnGameThread(done))
            {
                if (clock.Elapsed > Timeout)
                    throw new TimeoutException("the program did not get there");
                Thread.Sleep(20);
            }
        }

        public T OnGameThread<T>(Func<T> func)
        {
            if (!Activity.Started)
                return default(T);
            T result = default(T);
            Activity.Platform.GameThreadEnvironment.SynchronizationContext.Send(s => result = func(), null);
            return result;
        }

        /// <summary>
        /// Waits until the screen's top object shows a touchable button of the id, and touches
        /// its middle as the player's finger would.
        /// </summary>
        public void Tap(string id)
        {
            Tap(() =>
            {
                var top = global::Evtero.Static.Game.ComponentManager.Top();
                return top != null ? top.FindById<SceneObject>(id) : null;
            });
        }

        /// <summary>Touches a button of the lobby's bottom panel, which lies under the top panel on the screen's stack.</summary>
        public void TapInBottomPanel(string id)
        {
            Tap(() => ((Screen)Resolve<ScreenFactory>().BottomPanel()).SceneObject.FindById<SceneObject>(id));
        }

        /// <summary>
        /// Waits until the object found is a touchable button, shown and standing still, and
        /// touches its middle.
        /// </summary>
        public void Tap(Func<SceneObject> find)
        {
            Vector2D middle = new Vector2D(-1, -1);
            WaitUntil(() =>
            {
                var button = find();
                if (button == null || !button.IsTouchable || button.Model.Size.Width <= 0)
                    return false;
                for (var shown = button; shown != null; shown = shown.SceneParent)
                    if (!shown.Visible)
                        return false;
                // Where the button's middle is on screen; a popup still growing in moves it, so
                // the finger waits until it stands still.
                var model = button.Model;
                var at = model.WorldPosition + model.WorldTransform.Transform(new Vector2D(model.Size.Width / 2f, model.Size.Height / 2f) - model.Origin);
                var still = at == middle;
                middle = at;
                return still;
            });
            Activity.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, middle.X, middle.Y, MetaState.None));
            Activity.OnTouchEvent(MotionEvent.Obtain(0, 10, MotionEventActions.Up, middle.X, middle.Y, MetaState.None));
        }

        public void Dispose()
        {
            Activity.PerformPause();
            Activity.PerformStop();
            Activity.PerformDestroy();
        }

        /// <summary>Installs the program's package: 006's assets packed as package.zip in the APK's assets.</summary>
        static void InstallPackage()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "006_BrivaRixAndroid", "Assets")))
                dir = dir.Parent;
            var package = new MemoryStream();
            ZipFile.CreateFromDirectory(Path.Combine(dir.FullName, "006_BrivaRixAndroid", "Assets"), package, CompressionLevel.NoCompression, false);
            Directory.CreateDirectory(AndroidDataFolder.Folder);
            var apk = Path.Combine(AndroidDataFolder.Folder, "brivarix.apk");
            File.Delete(apk);
            using (var zip = ZipFile.Open(apk, ZipArchiveMode.Create))
            using (var entry = zip.CreateEntry("assets/package.zip", CompressionLevel.NoCompression).Open())
                entry.Write(package.ToArray());
            global::Android.Content.PM.PackageManager.Install(new PackageInfo
            {
                PackageName = "com.brivarix",
                ApplicationInfo = new ApplicationInfo { PackageName = "com.brivarix", SourceDir = apk }
            });
        }

        public sealed class GameActivity : AndroidActivity
        {
            public volatile bool Started;
            public volatile BrivaRixGame Game;
            public TestBootstrapper Bootstrapper;

            public override void SetupOptions(AndroidInitOptions options)
            {
                options.DisplayMode.Width = 1024;
                options.DisplayMode.Height = 768;
            }

            public override Game CreateGame()
            {
                Bootstrapper = new TestBootstrapper(Platform, this);
                Bootstrapper.InitializeEarly();
                Game = new BrivaRixGame(Platform, Bootstrapper);
                Started = true;
                return Game;
            }
        }

        /// <summary>
        /// The phone's services: Android's own (settings, browser, connection, notifications,
        /// billing, store page, Facebook) where the program has them, and quiet ones for the ad,
        /// analytics and loyalty SDKs.
        /// </summary>
        public sealed class TestBootstrapper : BootstrapperBase
        {
            readonly AndroidActivity _activity;
            readonly IPlatform _platform;

            public TestBootstrapper(IPlatform platform, AndroidActivity activity) : base(platform)
            {
                _platform = platform;
                _activity = activity;
            }

            protected override IEnumerable<TargetWithLayout> GetPlatformLogTargets()
            {
                yield break;
            }

            protected override PlatformType GetPlatformType()
            {
                return PlatformType.Android;
            }

            protected override string GetPlatformName()
            {
                return "Android";
            }

            protected override void RegisterLightweightServices()
            {
                global::BrivaRix.Common.Static.DeviceInfo = DispatchProxy.Create<IDeviceInfo, DeviceAnswers>();
            }

            protected override void RegisterPlatformServices()
            {
                base.RegisterPlatformServices();
                var context = _activity.ApplicationContext;
                Container.Register<IDeviceInfo>(c => global::BrivaRix.Common.Static.DeviceInfo);
                // Each phone is a new device: its settings and the values that name the device
                // (the guest's id among them) are its own, so each logs in a new guest.
                var settings = "settings-" + Guid.NewGuid().ToString("N");
                Container.Register<IKeyValueStorage>(c => new SettingsStorage(context, settings));
                var device = new DeviceStorage();
                Container.Register<IConsistentKeyValueStorage>(c => device);
                Container.Register<IBrowser>(c => new AndroidBrowser(context));
                Container.Register<IApplicationMarketplace>(c => new AndroidGoogleRateUs(context));
                Container.Register<INetworkConnectionManager>(c => new AndroidConnectionManager(context, _platform.GameThreadEnvironment));
                Container.Register<INotificationProcessor>(c => new AndroidNotificationProcessor(context));
                Container.Register<IPurchaseService>(c => new GooglePurchaseService(new PlayBillingService(_activity, string.Empty)));
                Container.Register<IFacebook>(c => new AndroidFacebook(_activity));
                Container.Register<IUriResolver>(c => new UriResolver(c.Resolve<DynamicConfig>()));
                Container.Register<IStorage>(c => new FolderStorage(Path.Combine(AndroidDataFolder.Folder, "downloads")));
                Container.Register<IPathResolver>(c => DispatchProxy.Create<IPathResolver, Answers>());
                Container.Register<IIdService>(c => DispatchProxy.Create<IIdService, Answers>());
                Container.Register<IAdxService>(c => DispatchProxy.Create<IAdxService, Answers>());
                Container.Register<IAnalyticsService>(c => DispatchProxy.Create<IAnalyticsService, Answers>());
                Container.Register<IClipboardManager>(c => DispatchProxy.Create<IClipboardManager, Answers>());
                Container.Register<ILateInitializer>(c => DispatchProxy.Create<ILateInitializer, Answers>());
                Container.Register<IOneRewardWidget>(c => DispatchProxy.Create<IOneRewardWidget, Answers>());
            }
        }

        sealed class UriResolver : RequestUriResolverBase
        {
            public UriResolver(DynamicConfig config) : base(config) { }
            public override string GetPaymentCallbackUri() => BasePath + DynamicConfig.Get<string>("servers:payment_callback_url_android");
        }

        /// <summary>An SDK that does nothing: no value, a task already done.</summary>
        public class Answers : DispatchProxy
        {
            protected override object Invoke(MethodInfo method, object[] args)
            {
                var type = method.ReturnType;
                if (type == typeof(Task))
                    return Task.CompletedTask;
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
                {
                    var result = type.GetGenericArguments()[0];
                    return typeof(Task).GetMethod("FromResult").MakeGenericMethod(result)
                        .Invoke(null, new[] { result.IsValueType ? Activator.CreateInstance(result) : null });
                }
                if (type == typeof(string))
                    return method.Name.Replace("get_", "");
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }

        /// <summary>A phone of version 1.0 with a 1024 by 768 screen.</summary>
        public class DeviceAnswers : Answers
        {
            protected override object Invoke(MethodInfo method, object[] args)
            {
                switch (method.Name)
                {
                    case "get_ApplicationVersion": return "1.0";
                    case "get_OsVersion": return "10";
                    case "get_ResourcesSize": return new Size(1024, 768);
                    case "get_AvailableDeviceFreeSpace": return 1L << 32;
                    default: return base.Invoke(method, args);
                }
            }
        }

        /// <summary>The values that name the device, kept for the phone's life.</summary>
        sealed class DeviceStorage : IConsistentKeyValueStorage
        {
            readonly Dictionary<string, object> _values = new Dictionary<string, object>();

            public T Get<T>(string key, T defaultValue = default(T))
            {
                lock (_values)
                    return _values.TryGetValue(key, out var value) ? (T)value : defaultValue;
            }

            public void Put<T>(string key, T value)
            {
                lock (_values)
                    _values[key] = value;
            }

            public bool Contains(string key)
            {
                lock (_values)
                    return _values.ContainsKey(key);
            }

            public void Remove(string key)
            {
                lock (_values)
                    _values.Remove(key);
            }

            public void Clear()
            {
                lock (_values)
                    _values.Clear();
            }
        }

        sealed class FolderStorage : IStorage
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
