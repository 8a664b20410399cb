using System;
using System.Threading.Tasks;

namespace BrivaRix.Common.FeaturesChecker
{
    /// <summary>
    /// The service manager for dynamic resource activation
    /// </summary>
    public interface IFeaturesChecker
    {
        /// <summary>
        /// Raised when a status is changed.
        /// </summary>
        event Action<FeatureType, FeatureStatus, FeatureStatus> OnFeatureStatusChanged;

        /// <summary>
        /// Gets the status for the given feature.
        /// </summary>
        FeatureStatus GetStatus(FeatureType feature);

        /// <summary>
        /// Checks for the feature.
        /// </summary>
        bool IsEnabled(FeatureType feature);

        /// <summary>
        /// Sends the request to the server for updated features status.
        /// </summary>
        Task LoadFeatureStatuses();
    }
}
