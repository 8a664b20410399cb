using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.InApp
{
    /// <summary>
    /// The in-app messages the server has for the player.
    /// </summary>
    public class MessageResponse
    {
        public List<MessageItem> messages { get; set; }
    }
}
