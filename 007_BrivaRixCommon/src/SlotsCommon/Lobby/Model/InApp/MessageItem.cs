namespace Slots.Common.Lobby.Model.InApp
{
    /// <summary>
    /// An in-app message: its image url, kind, action on tap, marketing-area formation and status.
    /// </summary>
    public class MessageItem
    {
        public int messageId { get; set; }
        public string url { get; set; }
        public MessageType Type { get; set; }
        public MessageAction Action { get; set; }
        public string Formation { get; set; }
        public MessageStatus Status { get; set; }

        public enum MessageType
        {
            Regular,
            Promotional,
            Mysterygift,
            Marketing,
            Silent
        }

        public enum MessageAction
        {
            None,
            AcceptGooglePlus
        }

        public enum MessageStatus
        {
            Active,
            Inactive
        }
    }
}
