using System;
using System.Threading.Tasks;

namespace BrivaRix.Common.Managers.TotalReward
{
    /// <summary>
    /// Third-party widget for TRS
    /// </summary>
    /// <remarks>
    /// This class must not let the exception get through to the main application as it is written
    /// by the third-party coders.
    /// </remarks>
    public interface IOneRewardWidget
    {
        /// <summary>
        /// Gets the information about the current TRS status.
        /// </summary>
        TotalRewardStatus CurrentStatus { get; }

        /// <summary>
        /// Shows the TRS System's dialog.
        /// </summary>
        void OpenPopup();

        /// <summary>
        /// Gets the event which is raised when a TRS status is changed.
        /// </summary>
        event Action StatusChanged;

        /// <summary>
        /// Gets the event which is raised when TRS data has been updated.
        /// </summary>
        event Action DataUpdated;

        /// <summary>
        /// Initializes the One Reward TRS.
        /// </summary>
        /// <param name="trUrl">The TRS URL</param>
        /// <param name="appKey">Gets the application key.</param>
        /// <param name="userId">Gets the identifier of the user.</param>
        /// <param name="sessionId">Gets the session identifier.</param>
        /// <param name="currency">Gets the currency.</param>
        /// <returns>Gets the initial TRS status calculated on a server side.</returns>
        Task<TotalRewardStatus> InitializeAsync(string trUrl, string appKey, string userId, string sessionId, string currency);

        /// <summary>
        /// Converts an amount into status points; an implementation must follow the rule above and
        /// not let exceptions from the widget escape.
        /// </summary>
        int GetStatusPointsForAmount(double amount);

        /// <summary>
        /// Refreshes the TRS data and notifies the clients about it using the <see cref="DataUpdated"/> event.
        /// </summary>
        void RefreshData();
    }
}
