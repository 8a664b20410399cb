namespace Slots.Common.Authentication
{
    /// <summary>
    /// Sent when a login opens a session, and with a null session when it ends.
    /// </summary>
    public class AuthenticationSessionChangedEvent
    {
        public AuthenticationSessionChangedEvent(SessionInfo sessionInfo)
        {
            SessionInfo = sessionInfo;
        }

        public SessionInfo SessionInfo { get; private set; }
    }
}
