using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.Lobby.Model.InApp;

namespace BrivaRix.Common.Managers.InApp
{
    /// <summary>
    /// The in-application messages manager.
    /// </summary>
    public interface IInAppManager
    {
        /// <summary>
        /// Gets the marketing area.
        /// </summary>
        MessageItem MarketingArea { get; }

        /// <summary>
        /// Handles the any in-application messages when it is shown.
        /// </summary>
        void HandleInAppShow(MessageItem message);

        /// <summary>
        /// Gets the in-application messages from the server.
        /// </summary>
        Task<IReadOnlyCollection<MessageItem>> GetInAppsAsync();

        /// <summary>
        /// Updates the marketing area with releases.
        /// </summary>
        /// <param name="messages">The messages.</param>
        bool UpdateMarketingArea(IReadOnlyCollection<MessageItem> messages);
    }
}
