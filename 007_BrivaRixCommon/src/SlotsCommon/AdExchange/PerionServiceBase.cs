using System.Collections.Generic;
using System.Globalization;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;

namespace Slots.Common.AdExchange
{
    /// <summary>
    /// The Perion ad service, on when the server's client settings switch it on. A sale is reported
    /// as an in-app purchase in dollars.
    /// </summary>
    public abstract class PerionServiceBase : IListener<SaleEvent>
    {
        protected readonly GlobalClientSettings _globalClientSettings;

        protected PerionServiceBase(IKeyValueStorage keyValueStorage, IDeviceInfo deviceInfo, UserSettings userSettings,
            DynamicConfig dynamicConfig, GlobalClientSettings globalClientSettings)
        {
            _globalClientSettings = globalClientSettings;
        }

        public abstract void Initialize();

        public abstract void ReportInAppPurchaseWithCurrency(string currencyType, double amount, string productId, string title, string itemDescription);

        public abstract void LogEvent(string eventName, Dictionary<string, string> parameters);

        void IListener<SaleEvent>.Handle(SaleEvent message)
        {
            var paymentInfo = message.PaymentInfo;
            double amount;
            double.TryParse(paymentInfo.ProductCost, NumberStyles.Float, CultureInfo.InvariantCulture, out amount);
            ReportInAppPurchaseWithCurrency("USD", amount, paymentInfo.ProductName, paymentInfo.ProductName, paymentInfo.ProductType.ToString());
        }
    }
}
