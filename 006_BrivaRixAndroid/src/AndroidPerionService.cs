/*
 * Wraps the shared Lightbox SDK instance as the Android PerionServiceBase. Every override first
 * checks IsPerionEnabled in the global client settings and returns at once when it is off. The SDK
 * is started only through Initialize, using the application context from the stored activity.
 */
namespace BrivaRix.Android
{
    using System.Collections.Generic;
    using global::Android.App;
    using Com.Perion.Lightbox;
    using Evtero.Android;
    using Slots.Common;
    using Slots.Common.AdExchange;
    using Slots.Common.Config;
    using Slots.Common.DeviceInfo;

    public class AndroidPerionService : PerionServiceBase
    {
        private const string _appKey = "YOUR_PERION_APP_KEY";

        #region Fields
        private LightboxOpenSDK _perion;
        private AndroidActivity _activity;
        #endregion

        public AndroidPerionService(AndroidActivity activity,
                                     IKeyValueStorage keyValueStorage,
                                     IDeviceInfo deviceInfo,
                                     UserSettings userSettings,
                                     DynamicConfig dynamicConfig,
                                     GlobalClientSettings globalClientSetting)
            : base(keyValueStorage, deviceInfo, userSettings, dynamicConfig, globalClientSetting)
        {
            // Takes the SDK's shared instance; nothing is started until Initialize is called.
            this._perion = LightboxOpenSDK.Instance;
            this._activity = activity;
        }

        public override void Initialize()
        {
            // With Perion disabled, the SDK is never initialized.
            if (!this._globalClientSettings.IsPerionEnabled)
            {
                return;
            }

            this._perion.Initialize(this._activity.ApplicationContext, _appKey);
        }

        public override void ReportInAppPurchaseWithCurrency(string currencyType, double amount, string productId, string title, string itemDescription)
        {
            if (!this._globalClientSettings.IsPerionEnabled)
            {
                return;
            }
        }

        public override void LogEvent(string eventName, Dictionary<string, string> parameters)
        {
            if (!this._globalClientSettings.IsPerionEnabled)
            {
                return;
            }
        }
    }
}
