namespace Slots.Common.Authentication
{
    /// <summary>
    /// The session a login opened: the player's ids, the session id and whether the player has paid.
    /// </summary>
    public class SessionInfo
    {
        public long userDbId { get; set; }
        public string userSnId { get; set; }
        public string sessionId { get; set; }
        public bool payingUser { get; set; }
    }
}
