/*
 * Google Play flavour of the Android bootstrapper. During lightweight registration it stores an
 * AndroidGoogleDeviceInfo in the static DeviceInfo, which the base IDeviceInfo factory later hands
 * out. Its RegisterVendorServices supplies the store-specific services the base expects, including
 * IGoogleAdWords and IGalmeriaService, which AndroidLateInitializer resolves. The device info
 * reports fixed client types and takes the advertising ID and limit-tracking flag from the shared
 * GPService instance it initializes.
 */
namespace BrivaRix.Android
{
    using System;

    using BrivaRix.Android.Analytics;
    using BrivaRix.Common;
    using BrivaRix.Common.Managers.TotalReward;
    using BrivaRix.Android.Notifications;

    using Com.GPService;

    using Funq;

    using Evtero;
    using Evtero.Android;

    using Slots.Android;
    using Slots.Android.AdExchange;
    using Slots.Common;
    using Slots.Common.Analytics;
    using Slots.Common.AppsFlyer;
    using Slots.Common.Authentication;
    using Slots.Common.Config;
    using Slots.Common.DeviceInfo;
    using Slots.Common.GoogleAdWords;
    using Slots.Common.Machines;
    using Slots.Common.Network;
    using Slots.Common.Notifications;
    using Slots.Common.Payments;
    using Slots.Common.Utils;
    using Slots.Android.Notifications;
    using Slots.Android.Payments;
    using Slots.Android.GoogleAdWords;

    public class AndroidGoogleBootstrapper : AndroidBootstrapper
    {
        #region Constructor
        public AndroidGoogleBootstrapper(IPlatform platform, AndroidActivity activity)
            : base(platform, activity)
        {
        }
        #endregion

        protected override void RegisterLightweightServices()
        {
            // Assigned here rather than through the container, because the base IDeviceInfo
            // registration returns this static value.
            BrivaRix.Common.Static.DeviceInfo = new AndroidGoogleDeviceInfo(this.Activity);
        }

        protected override void RegisterVendorServices()
        {
            Container.Register<IGoogleAdWords>(c => this.SubscribeToEvents(new Slots.Android.GoogleAdWords.GoogleAdWords(this._applicationContext, c.Resolve<DynamicConfig>())));

            Container.Register<IPlayBillingService>(c => new PlayBillingService(this.Activity, String.Empty));

            // Builds on the IPlayBillingService resolved from the container, not on a separate
            // billing instance.
            Container.Register<IPurchaseService>(c => new GooglePurchaseService(c.Resolve<IPlayBillingService>()));

            // Besides config and settings, this needs UserService, CompatibilityManager and the
            // bootstrapper's own EventAggregator.
            Container.Register<IGalmeriaService>(c => this.SubscribeToEvents(new AndroidGalmeriaService(this.Activity, c.Resolve<UserService>(), this.EventAggregator, c.Resolve<DynamicConfig>(), c.Resolve<UserSettings>(), c.Resolve<CompatibilityManager>())));

            // ReuseScope.Hierarchy shares one resolver across the container and its children.
            Container.Register<IUriResolver>(c => new AndroidUriResolver(c.Resolve<DynamicConfig>()))
                .ReusedWithin(ReuseScope.Hierarchy);

            Container.Register<IAnalyticsService>(c => new GoogleAnalyticsService(this.Activity, c.Resolve<DynamicConfig>()));

            Container.Register<IApplicationMarketplace>(c => new AndroidGoogleRateUs(this.Activity));
            
        }
    }

    public class AndroidGoogleDeviceInfo : AndroidDeviceInfoBase
    {
        #region Properties
        /// <summary>
        /// Google-store builds identify as AndroidGoogle when standalone and as AndroidFacebook
        /// when running through the social network.
        /// </summary>
        public override ClientType StandaloneClientType
        {
            get
            {
                return ClientType.AndroidGoogle;
            }
        }

        public override ClientType SocialNetworkClientType
        {
            get
            {
                return ClientType.AndroidFacebook;
            }
        }
        #endregion

        #region Fields
        private GPService _gpService;
        #endregion

        #region Constructor
        public AndroidGoogleDeviceInfo(global::Android.App.Activity activity)
            : base(activity)
        {
            // GPService is a shared instance, and each AndroidGoogleDeviceInfo initializes it
            // again with the application context.
            this._gpService = GPService.Instance;
            this._gpService.Initialize(activity.ApplicationContext);
        }
        #endregion

        public override string GetAdvertisingId()
        {
            return this._gpService.AdvertisingId;
        }

        public override Boolean IsLimitedTracking()
        {
            // The limit-tracking value from GPService is cast to Boolean before it is returned.
            return (Boolean)this._gpService.IsLimitAdTrackingEnabled();
        }
    }
}
