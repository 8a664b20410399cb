/*
 * Adds to ExchangeRate a string constant that is exposed to Java as the field TAG.
 */
using Android.Runtime;

namespace Com.Galsazo.One.Reward
{
    public partial class ExchangeRate
    {
        [Register ("TAG")]
        public const string Tag = "com.galsazo.one.reward.ExchangeRates";
    }
}
