using System.Threading.Tasks;

namespace BrivaRix.Common.Managers
{
    /// <summary>
    /// Manages the behavior of the Golden Room service.
    /// </summary>
    public interface IGoldenRoomManager
    {
        /// <summary>
        /// Gets whether the Golden Room access is granted.
        /// </summary>
        bool GoldenRoomUnlocked { get; }

        /// <summary>
        /// Handles the HostedService on a back to lobby process.
        /// </summary>
        Task<bool> HandleBackToLobby();

        /// <summary>
        /// Handles the HostedService on a Level Up process.
        /// </summary>
        void HandleLevelUp();

        /// <summary>
        /// Handles the HostedService on a lobby open process.
        /// </summary>
        void HandleLobbyOpen();

        /// <summary>
        /// Shows the "You've been invited to the special Golden Room" popup.
        /// </summary>
        Task<bool> ShowGoldenRoomPopup();

        /// <summary>
        /// Shows the "You've leveled up, as well as reached Golden Room level" a popup.
        /// </summary>
        Task<bool> ShowGoldenRoomPopupOnLevelUp();
    }
}
