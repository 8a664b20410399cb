using System;
using System.Threading.Tasks;

namespace BrivaRix.Common.Managers.TotalReward
{
    /// <summary>
    /// Coordinates the TRS status tiers with the rest of the game: initialization, level up and
    /// purchase handling, and popups.
    /// </summary>
    public interface ITotalRewardController
    {
        /// <summary>
        /// Raised when the TRS has been initialized.
        /// </summary>
        event Action Initialized;

        /// <summary>
        /// Current TRS status
        /// </summary>
        TotalRewardStatusType CurrentStatus { get; }

        /// <summary>
        /// Verifies the TRS enabled.
        /// </summary>
        /// <remarks>
        /// TRS is usable if the feature is available for the current user and the TRS-related settings are retrieved from the server.
        /// </remarks>
        bool IsEnabled { get; }

        /// <summary>
        /// Checks whether the Status Points can be collected for this current user.
        /// </summary>
        bool IsFeatureEnabled { get; }

        /// <summary>
        /// Invokes the "Final initialization" logic and starts a process to show the popups (asynchronously).
        /// </summary>
        Task FinalityInitAndPopups();

        /// <summary>
        /// Gets the amount of status points needed for the purchase.
        /// </summary>
        int GetStatusPointsAmountForPurchase(double amount);

        /// <summary>
        /// Gets the amount of status points to be collected as a Level Up bonus.
        /// </summary>
        int GetStatusPointsForLevelup();

        /// <summary>
        /// Handles the logic when current user has levelup.
        /// </summary>
        void HandleLevelUp();

        /// <summary>
        /// Handles the logic when current user has make a successful purchase.
        /// </summary>
        void HandleSuccessfullPurchase();

        /// <summary>
        /// Raised when the <see cref="CurrentStatus"/> of TRS is changed.
        /// </summary>
        event Action<TotalRewardStatusType?> StatusUpdate;

        /// <summary>
        /// Shows the TRS system's popup.
        /// </summary>
        Task OpenTrsPopup();

        /// <summary>
        /// Shows delayed popups.
        /// </summary>
        Task ShowDelayedPopups();

        /// <summary>
        /// Run the asynchronous TRS initialization process.
        /// </summary>
        void StartInitialization();
    }

    /// <summary>
    /// Status tiers in ascending order from Bronze to RoyalDiamond; Bronze is the default value 0.
    /// </summary>
    public enum TotalRewardStatusType
    {
        Bronze,
        Silver,
        Gold,
        Platinum,
        Diamond,
        RoyalDiamond
    }
}
