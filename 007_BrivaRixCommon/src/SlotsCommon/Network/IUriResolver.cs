namespace Slots.Common.Network
{
    /// <summary>
    /// The addresses of the game's servers and pages, built from the config of the chosen stage.
    /// </summary>
    public interface IUriResolver
    {
        string GetServerUri(ApiRequests.ServerEndpoint endpoint);
        string GetMaintenanceModeUri();
        string GetGlobalClientSettingsUri();
        string GetFeatureCheckerUrl(string version);
        string GetFeaturedMachineUri(int gameSubTypeId);
        string GetAssetsUri(string device, int width, int height, string resourceType, string language);
        string GetPaymentCallbackUri();
    }
}
