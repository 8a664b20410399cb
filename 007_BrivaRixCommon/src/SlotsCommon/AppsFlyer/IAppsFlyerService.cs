namespace Slots.Common.AppsFlyer
{
    /// <summary>
    /// The install attribution tracker.
    /// </summary>
    public interface IAppsFlyerService
    {
        void TrackInstall();
    }
}
