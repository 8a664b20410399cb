using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.Lobby.Model.Payments
{
    /// <summary>
    /// A price page: the packages offered (of one currency-info kind each, named by "__type" in the
    /// JSON), the total reward multiplier and the XML lists of its image urls.
    /// </summary>
    public class PaymentPage
    {
        public List<CurrencyInfoBase> currencyInfos { get; set; }
        public double trsMultiplier { get; set; }
        public string commonImageUrlXml { get; set; }
        public string localizedImageUrlXml { get; set; }

        /// <summary>
        /// The packages of the given kind, in page order.
        /// </summary>
        public List<T> GetCurrencyInfos<T>() where T : CurrencyInfoBase
        {
            return currencyInfos == null ? new List<T>() : currencyInfos.OfType<T>().ToList();
        }
    }
}
