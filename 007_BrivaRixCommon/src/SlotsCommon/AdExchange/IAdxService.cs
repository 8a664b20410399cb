namespace Slots.Common.AdExchange
{
    /// <summary>
    /// The ad exchange tracker.
    /// </summary>
    public interface IAdxService
    {
        void Initialize();

        void RefreshAdXReferral();
    }
}
