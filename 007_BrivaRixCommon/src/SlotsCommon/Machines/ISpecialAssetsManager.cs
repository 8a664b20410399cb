using System;
using System.Threading.Tasks;

namespace Slots.Common.Machines
{
    /// <summary>
    /// The seasonal art package the lobby may switch to: fetched into the storage as name_tmp,
    /// then announced by its name.
    /// </summary>
    public interface ISpecialAssetsManager
    {
        event Action<string> OnPackageDownloaded;

        IStorage Storage { get; }

        bool IsSpecialAssetsFeatureActive { get; set; }

        Task Initialize();

        /// <summary>
        /// Fetches the package when the feature is on and a newer one is there.
        /// </summary>
        Task Run();

        bool IsDownloadingActive();

        /// <summary>
        /// Learns whether the server has a package newer than the one on the device.
        /// </summary>
        Task PrepareDownload();

        void StartDownload();
    }
}
