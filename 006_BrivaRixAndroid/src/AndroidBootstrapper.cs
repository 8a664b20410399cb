/*
 * Sets up the Android side of the app. The abstract bootstrapper writes a few static platform
 * settings when it is constructed, supplies the LogCat and file log targets, and registers Android
 * implementations of shared interfaces as Funq factories. Registration happens in
 * RegisterPlatformServices in a fixed order: base services first, then the Android services, then
 * the real or fake ADX service, and last the abstract RegisterVendorServices, which each subclass
 * fills with store-specific services. Funq runs a factory when the service is resolved, not when
 * it is registered, so a factory may name a type that is registered later in the same pass.
 */
namespace BrivaRix.Android
{
    using System;
    using System.Collections.Generic;

    using global::Android.Content;
    using global::Android.OS;

    using BrivaRix.Common;
    using BrivaRix.Common.Bootstrapper;
    using BrivaRix.Common.Managers.TotalReward;

    using Funq;

    using Evtero;
    using Evtero.Android;

    using NLog.Targets;

    using Slots.Android;
    using Slots.Android.AdExchange;
    using Slots.Android.AppsFlyer;
    using Slots.Android.Notifications;
    using Slots.Common;
    using Slots.Common.AdExchange;
    using Slots.Common.Analytics;
    using Slots.Common.AppsFlyer;
    using Slots.Common.Authentication;
    using Slots.Common.Authentication.SocialNetwork;
    using Slots.Common.Config;
    using Slots.Common.Content;
    using Slots.Common.DeviceInfo;
    using Slots.Common.GoogleAdWords;
    using Slots.Common.Machines;
    using Slots.Common.Network;
    using Slots.Common.Notifications;
    using Slots.Common.Utils;

    public abstract class AndroidBootstrapper : BootstrapperBase
    {
        #region Fields
        /// <summary>
        /// Kept for services that need a live activity, such as the Facebook, browser, ADX and
        /// Perion services.
        /// </summary>
        protected readonly AndroidActivity _activity;
        /// <summary>
        /// Read once from the activity and passed to services that only need the application
        /// context.
        /// </summary>
        protected readonly Context _applicationContext;
        /// <summary>
        /// Kept so the connection manager factory can reach the platform's GameThreadEnvironment.
        /// </summary>
        private readonly IPlatform _platform;
        #endregion

        #region Properties

        protected AndroidActivity Activity
        {
            get
            {
                return this._activity;
            }
        }

        /// <summary>
        /// Exposes the base class's _dynamicConfig to subclasses.
        /// </summary>
        protected DynamicConfig DynamicConfig
        {
            get
            {
                return this._dynamicConfig;
            }
        }
        #endregion

        #region Costructors

        /// <summary>
        /// Runs before any registration, so the static values written here are in place before any
        /// factory runs. AndroidStorage reads ExternalContentFolder as its root when it is
        /// constructed.
        /// </summary>
        protected AndroidBootstrapper(IPlatform platform, AndroidActivity activity)
            : base(platform)
        {
            this._platform = platform;
            this._applicationContext = activity.ApplicationContext;
            this._activity = activity;
            ConstantsAndOverrides.ExternalContentFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            SoundManager.DisableClickSound = false;
            // This is true only when both strings are non-empty, the model contains "kindle" in
            // any letter case, and the release starts with "2.3". For example, a model containing
            // "Kindle" with release "2.3.4" gives true, while release "4.0.3" gives false. The
            // empty checks keep ToLowerInvariant and StartsWith from running on null.
            var isAmazonKindle1stGenKindleDeviceByModel = !string.IsNullOrEmpty(Build.Model) && !string.IsNullOrEmpty(Build.VERSION.Release) && Build.Model.ToLowerInvariant().Contains("kindle") && Build.VERSION.Release.StartsWith("2.3");
            DeviceScreen.IsAmazonKindle1stGen = isAmazonKindle1stGenKindleDeviceByModel;
        }

        /// <summary>
        /// This is an iterator, so each target is built only when enumeration reaches it, and the
        /// file name's timestamp is taken at that moment.
        /// </summary>
        protected override IEnumerable<TargetWithLayout> GetPlatformLogTargets()
        {
            var logCat = new LogCatTarget { Name = "AndroidLogCat", Tag = "Slots" };
            yield return logCat;

            var fileTarget = new FileTarget();
            fileTarget.Name = "AndroidFileLog";
            // With KeepFileOpen false, the file is opened and closed for each write, and earlier
            // log files are not deleted on startup.
            fileTarget.KeepFileOpen = false;
            fileTarget.DeleteOldFileOnStartup = false;
            // The sortable "s" format yields yyyy-MM-ddTHH:mm:ss, and the colons are replaced so
            // the file name has none. For example, the time part 14:05:09 becomes 14.05.09.
            fileTarget.FileName = string.Format("BrivaRix/Log/{0}.log", DateTime.Now.ToString("s").Replace(":", "."));
            yield return fileTarget;
        }
        #endregion


        protected override PlatformType GetPlatformType()
        {
            return PlatformType.Android;
        }

        protected override string GetPlatformName()
        {
            return "Android";
        }

        protected override void RegisterPlatformServices()
        {
            // Base registrations come first, so the Android registrations below are added on top
            // of them.
            base.RegisterPlatformServices();

            Container.Register<IClipboardManager>(c => new AndroidClipboard(this._activity));
            
            // The factory reads the static DeviceInfo at resolve time, so it must already be set
            // by then; AndroidGoogleBootstrapper sets it in RegisterLightweightServices.
            Container.Register<IDeviceInfo>(c => BrivaRix.Common.Static.DeviceInfo);

            Container.Register<IKeyValueStorage>(c =>
                new SettingsStorage(_activity.ApplicationContext, "UserSettings"));

            // ReuseScope.None makes every Resolve build a new AndroidFacebook.
            Container.Register<Facebook.IFacebook>(c => new Facebook.Android.AndroidFacebook(this._activity))
                .ReusedWithin(ReuseScope.None);

            Container.Register<IBrowser>(c => new AndroidBrowser(this._activity));
            
            Container.Register<IStorage>(c => new AndroidStorage());

            // ReuseScope.Container keeps one widget per container.
            Container.Register<IOneRewardWidget>(c => new OneRewardWidget())
                .ReusedWithin(ReuseScope.Container);

            Container.Register<INotificationProcessor>(c => new AndroidNotificationProcessor(this._activity.ApplicationContext));
                
            // Registers either the real or the fake ADX service, so IAdxService is always
            // resolvable, which the AndroidLateInitializer factory depends on.
            this.RegisterADXSerice();

            // Like ADX and the connection manager, the Perion instance passes through
            // SubscribeToEvents, and whatever that returns is the instance the container hands
            // out.
            Container.Register<PerionServiceBase>(c =>
                this.SubscribeToEvents(new AndroidPerionService(this._activity,
                                                                c.Resolve<IKeyValueStorage>(),
                                                                c.Resolve<IDeviceInfo>(),
                                                                c.Resolve<UserSettings>(),
                                                                c.Resolve<DynamicConfig>(),
                                                                c.Resolve<GlobalClientSettings>())));

            Singleton<Evtero.IPathResolver>(c => new AndroidFontPathResolver());
            
            Container.Register<IIdService>(c => new AndroidIdService(c.Resolve<IDeviceInfo>(), c.Resolve<UserSettings>(), _activity));

            // The connection manager is given the game thread environment from the platform passed
            // to the constructor.
            Container.Register<INetworkConnectionManager>(c => this.SubscribeToEvents(new AndroidConnectionManager(this._applicationContext, this._platform.GameThreadEnvironment)));

            // IGalmeriaService and IGoogleAdWords are registered only by RegisterVendorServices, so
            // this factory fails if a subclass leaves them out.
            Container.Register<ILateInitializer>(c =>
                new AndroidLateInitializer(c.Resolve<IGalmeriaService>(),
                                           c.Resolve<IAdxService>(),
                                           c.Resolve<PerionServiceBase>(),
                                           c.Resolve<ISocialService>(),
                                           c.Resolve<UserSettings>(),
                                           c.Resolve<IGoogleAdWords>())).ReusedWithin(ReuseScope.Hierarchy);

            Container.Register<IAppsFlyerService>(c => new AppsFlyerService(this._applicationContext, c.Resolve<DynamicConfig>()));

            // Called last, so vendor services are registered after every platform service above.
            this.RegisterVendorServices();
        }

        /// <summary>
        /// Resolves AppsFlyer when called, so RegisterPlatformServices must already have run.
        /// </summary>
        protected override void TrackInstall()
        {
            var service = this.Container.Resolve<IAppsFlyerService>();
            service.TrackInstall();
        }

        /// <summary>
        /// Subclasses register store-specific services here; it runs at the end of
        /// RegisterPlatformServices.
        /// </summary>
        protected abstract void RegisterVendorServices();

        private void RegisterADXSerice()
        {
            // When ADX is disabled, a fake implementation fills the slot, so consumers never need
            // a null check.
            if (this.IsAdxEnabled)
            {
                
                Container.Register<IAdxService>(c => this.SubscribeToEvents(new AdXService(this._activity, c.Resolve<IKeyValueStorage>(),
                            c.Resolve<IDeviceInfo>(),
                            c.Resolve<UserSettings>(),
                            c.Resolve<DynamicConfig>())));
            }
            else
            {
                Container.Register<IAdxService>(c => new AdxServiceFake());
            }
                        
            
        }
    }

    /// <summary>
    /// Copies text with the legacy Android.Text.ClipboardManager taken from the activity's system
    /// services.
    /// </summary>
    public class AndroidClipboard : IClipboardManager
    {
        #region Fields
        private readonly global::Android.App.Activity _activity;
        #endregion

        public AndroidClipboard(global::Android.App.Activity activity)
        {
            this._activity = activity;
        }

        public void CopyText(string text)
        {
            try
            {
                // If the service is not that type, the as cast yields null and nothing is copied.
                // Any exception is swallowed, so a failed copy is silent.
                var manager = this._activity.GetSystemService(Context.ClipboardService) as global::Android.Text.ClipboardManager;
                if (manager != null)
                {
                    manager.Text = text;
                }
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch (Exception)
            {
            }
        }
    }

    public class AndroidFontPathResolver : PathResolverBase
    {
        #region Properties

        /// <summary>
        /// Returns a new one-element array on every call.
        /// </summary>
        public override string[] Fonts
        {
            get
            {
                return new[]
                    {
                        "$DroidSans.ttf"
                    };
            }
        }
        #endregion
    }
}
