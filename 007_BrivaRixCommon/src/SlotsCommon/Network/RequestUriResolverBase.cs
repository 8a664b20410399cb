using System;
using Slots.Common.Config;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Network
{
    /// <summary>
    /// Reads the addresses from the config each time, so a stage chosen later is followed. A
    /// platform names its own payment callback.
    /// </summary>
    public abstract class RequestUriResolverBase : IUriResolver
    {
        protected RequestUriResolverBase(DynamicConfig dynamicConfig)
        {
            DynamicConfig = dynamicConfig;
        }

        protected DynamicConfig DynamicConfig { get; private set; }

        protected string BasePath
        {
            get { return DynamicConfig.Get<string>("servers:base_path").Trim(); }
        }

        private string BasePhpPath
        {
            get { return DynamicConfig.Get<string>("servers:base_php_path").Trim(); }
        }

        public string GetServerUri(ServerEndpoint endpoint)
        {
            switch (endpoint)
            {
                case ServerEndpoint.Server:
                    return BasePath + DynamicConfig.Get<string>("servers:server_path");
                case ServerEndpoint.Lobby:
                    return BasePath + DynamicConfig.Get<string>("servers:lobby_server_path");
                case ServerEndpoint.Coupon:
                    return BasePath + DynamicConfig.Get<string>("servers:coupon_server_path");
                default:
                    throw new ArgumentOutOfRangeException("endpoint");
            }
        }

        public string GetMaintenanceModeUri()
        {
            return BasePhpPath + DynamicConfig.Get<string>("servers:maintenace_mode");
        }

        public string GetGlobalClientSettingsUri()
        {
            return DynamicConfig.Get<string>("servers:global_client_settings_url");
        }

        public string GetFeatureCheckerUrl(string version)
        {
            return BasePath + string.Format(DynamicConfig.Get<string>("servers:feature_checker_url"), Uri.EscapeDataString(version ?? ""));
        }

        public string GetFeaturedMachineUri(int gameSubTypeId)
        {
            return string.Format(DynamicConfig.Get<string>("servers:featured_machine"), gameSubTypeId);
        }

        /// <summary>
        /// The assets batch list for the device, its screen, the kind of resources and the language;
        /// a config path without a host is on the PHP server.
        /// </summary>
        public string GetAssetsUri(string device, int width, int height, string resourceType, string language)
        {
            var uri = string.Format(DynamicConfig.Get<string>("servers:assets_url"), Uri.EscapeDataString(device), width, height,
                Uri.EscapeDataString(resourceType), Uri.EscapeDataString(language));
            return uri.StartsWith("http") ? uri : BasePhpPath + uri;
        }

        public abstract string GetPaymentCallbackUri();
    }
}
