using Slots.Common.Config;

namespace Slots.Common.AppsFlyer
{
    /// <summary>
    /// The install attribution tracker, with the developer key from the config.
    /// </summary>
    public abstract class AppsFlyerBase : IAppsFlyerService
    {
        private readonly DynamicConfig _config;

        protected AppsFlyerBase(DynamicConfig config)
        {
            _config = config;
        }

        public abstract void TrackInstall();

        protected string GetAppsFlyerDevId()
        {
            return _config.Get<string>("other:AppsFlyerDevId");
        }
    }
}
