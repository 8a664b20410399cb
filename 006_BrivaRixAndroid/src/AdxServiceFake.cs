namespace BrivaRix.Android
{
    using Slots.Common.AdExchange;

    /// <summary>
    /// The ad exchange tracker when the dynamic config leaves AdX off: it tracks nothing and
    /// fetches no referral.
    /// </summary>
    public class AdxServiceFake : IAdxService
    {
        public void Initialize()
        {
        }

        public void RefreshAdXReferral()
        {
        }
    }
}
