using NLog;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Payments;

namespace Slots.Common.AdExchange
{
    /// <summary>
    /// The ad exchange tracker; the platform's SDK does the tracking, in the amounts' currency
    /// (dollars, as the price pages give them). A sale is tracked with the store's receipt.
    /// </summary>
    public abstract class AdXServiceBase : IAdxService, IListener<SaleEvent>
    {
        protected static readonly Logger Log = LogManager.GetCurrentClassLogger();

        protected const string Currency = "USD";

        protected readonly IKeyValueStorage _keyValueStorage;
        protected readonly UserSettings _userSettings;

        protected AdXServiceBase(IKeyValueStorage keyValueStorage, IDeviceInfo deviceInfo, UserSettings userSettings, DynamicConfig dynamicConfig)
        {
            _keyValueStorage = keyValueStorage;
            _userSettings = userSettings;
        }

        public void Initialize()
        {
            InitializeCore();
        }

        void IListener<SaleEvent>.Handle(SaleEvent message)
        {
            TrackSaleEventCore(message.PaymentInfo.ProductCost, message.PaymentInfo);
        }

        protected abstract void InitializeCore();

        protected abstract void TrackEventCore(string sendEvent, string data);

        protected abstract void TrackSaleEventCore(string data, PaymentInfo paymentInfo);

        public abstract void RefreshAdXReferral();
    }
}
