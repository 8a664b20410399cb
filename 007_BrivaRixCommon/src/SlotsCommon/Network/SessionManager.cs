using Slots.Common.Authentication;

namespace Slots.Common.Network
{
    /// <summary>
    /// The session the last login opened; the services send its id with each call.
    /// </summary>
    public class SessionManager
    {
        public SessionInfo SessionInfo { get; private set; }

        public string SessionId
        {
            get { return SessionInfo == null ? null : SessionInfo.sessionId; }
        }

        public void Start(SessionInfo sessionInfo)
        {
            SessionInfo = sessionInfo;
        }

        public void End()
        {
            SessionInfo = null;
        }
    }
}
