using System.Globalization;
using Slots.Common.Config;
using Slots.Common.Events;

namespace Slots.Common.GoogleAdWords
{
    /// <summary>
    /// The ad conversion reporter: the conversion id from the config, and whether purchases are
    /// reported at all (other:fire_adwords_payment_conversion is "1"). A sale is reported by its
    /// price.
    /// </summary>
    public abstract class BaseGoogleAdWords : IGoogleAdWords, IListener<SaleEvent>
    {
        private readonly DynamicConfig _config;

        protected BaseGoogleAdWords(DynamicConfig config)
        {
            _config = config;
        }

        protected string ConversionId { get; private set; }

        protected string PurchaseConversationLabel { get; set; }

        protected bool IsNeedPaymentEvent
        {
            get { return _config.Get<string>("other:fire_adwords_payment_conversion") == "1"; }
        }

        public virtual void Initialize()
        {
            ConversionId = _config.Get<string>("other:adwords_conversionID");
        }

        void IListener<SaleEvent>.Handle(SaleEvent message)
        {
            double cost;
            if (double.TryParse(message.PaymentInfo.ProductCost, NumberStyles.Float, CultureInfo.InvariantCulture, out cost))
            {
                ReportPurchase(cost);
            }
        }

        public abstract void ReportInstall();

        public abstract void ReportPurchase(double cost);
    }
}
