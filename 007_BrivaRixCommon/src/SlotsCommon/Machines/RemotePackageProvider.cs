using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using ServiceStack.Text;
using Slots.Common.DeviceInfo;
using Slots.Common.Network;

namespace Slots.Common.Machines
{
    /// <summary>
    /// The packages the server has for this device's screen and language: it reads the assets batch
    /// list at the config's assets_url.
    /// </summary>
    public class RemotePackageProvider
    {
        public const string MachinesResourceType = "machines";

        private readonly IUriResolver _uriResolver;
        private readonly IDeviceInfo _deviceInfo;

        public RemotePackageProvider(IUriResolver uriResolver, IDeviceInfo deviceInfo)
        {
            _uriResolver = uriResolver;
            _deviceInfo = deviceInfo;
        }

        public string GetBatchUri(string resourceType)
        {
            var size = _deviceInfo.ResourcesSize;
            return _uriResolver.GetAssetsUri(_deviceInfo.ResourcesDeviceType.ToString().ToLowerInvariant(), size.Width, size.Height,
                resourceType, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
        }

        public async Task<RemotePackageList> GetPackagesAsync(DownloadManager downloadManager, string resourceType, CancellationToken cancellationToken)
        {
            var text = await downloadManager.GetStringAsync(GetBatchUri(resourceType), cancellationToken);
            var list = JsonSerializer.DeserializeFromString<RemotePackageList>(text);
            if (list != null && list.packages == null)
                list.packages = new System.Collections.Generic.List<RemotePackage>();
            return list;
        }
    }
}
