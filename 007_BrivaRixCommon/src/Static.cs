/*
 * Holds static references to the game and its core services so that code can reach them without
 * injection. The static constructor builds two services on first use of the class. Initialize
 * resolves the rest from the Funq container, then sets the game timer's default pulser and starts
 * analytics and event streaming. DeInitialize clears IsInitialized and part of the references, and
 * Get<T> resolves anything else from the stored container.
 */
using System;
using BrivaRix.Common.Screens;
using Funq;
using Evtero;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.DeviceInfo;
using Slots.Common.Navigation;

namespace BrivaRix.Common
{
    /// <summary>
    /// Not used anymore, cuz it very hard to testing 
    /// </summary>
    [Obsolete("Not used anymore, cuz it very hard to testing ")]
    public static class Static
    {
        private static Container _container;

        /// <summary>
        /// Runs once, on first access to the class, so DeeplinkingService and DeviceScreen exist
        /// before Initialize runs and keep their values after DeInitialize.
        /// </summary>
        static Static()
        {
            DeeplinkingService = new DeeplinkingService();
            DeviceScreen = new Slots.Common.Utils.DeviceScreen();
        }

        public static void Initialize(BrivaRixGame brivaRixGame, Container container)
        {
            _container = container;

            Game = brivaRixGame;
            DeviceEnvironment = _container.Resolve<DeviceEnvironment>();
            OverlayManager = _container.Resolve<LoadingOverlayManager>();
            SoundManager = _container.Resolve<SoundManager>();
            ResourceManager = _container.Resolve<ResourceManager>();
            NavigationStack = _container.Resolve<NavigationStackService>();
            Dispatcher = _container.Resolve<Dispatch>();
            DeeplinkController = _container.Resolve<DeeplinkController>();

            // Needs Game to be assigned above, because the game becomes GameTimer's default frame
            // pulser.
            GameTimer.SetDefaultPulser(Game);
            Analytics.Initialize(container.Resolve<IAnalyticsService>());
            EventStream.Initialize(container.Resolve<IDeviceInfo>(), container.Resolve<GameSession>(), container.Resolve<UserSettings>(), container.Resolve<IIdService>());
            // Set last, so if any resolve or initialization above throws, IsInitialized stays
            // false while the properties already assigned keep their values.
            IsInitialized = true;
        }

        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Clears IsInitialized and six properties. NavigationStack, ResourceManager, DeviceScreen,
        /// DeeplinkingService, DeviceInfo and the stored container keep their values.
        /// </summary>
        public static void DeInitialize()
        {
            IsInitialized = false;
            Game = null;
            DeviceEnvironment = null;
            OverlayManager = null;
            SoundManager = null;
            Dispatcher = null;
            DeeplinkController = null;
        }

        public static NavigationStackService NavigationStack { get; set; }
        public static BrivaRixGame Game { get; private set; }
        public static Slots.Common.Utils.DeviceScreen DeviceScreen { get; private set; }
        /// <summary>
        /// Neither the static constructor nor Initialize sets DeviceInfo, so it stays null until a
        /// caller assigns it through the public setter.
        /// </summary>
        public static IDeviceInfo DeviceInfo { get; set; }
        public static ResourceManager ResourceManager { get; private set; }
        public static Dispatch Dispatcher { get; private set; }
        public static DeviceEnvironment DeviceEnvironment { get; private set; }
        public static LoadingOverlayManager OverlayManager { get; private set; }
        public static SoundManager SoundManager { get; private set; }
        public static DeeplinkingService DeeplinkingService { get; private set; }
        public static DeeplinkController DeeplinkController { get; private set; }

        /// <summary>
        /// This method should be used in exceptional cases, as direct dependency resolving breaks testability 
        /// of the component.
        /// </summary>
        [Obsolete("This method should be used in exceptional cases, as direct dependency resolving breaks testability " +
            "of the component. http://blog.example/2010/02/03/ServiceLocatorisanAnti-Pattern/")]
        public static T Get<T>()
        {
            // Before Initialize has run, _container is null and this call throws a
            // NullReferenceException.
            return _container.Resolve<T>();
        }
    }
}
