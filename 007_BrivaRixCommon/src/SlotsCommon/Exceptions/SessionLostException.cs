using System;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The server no longer knows the session: it expired, or the account plays on another
    /// client (-1101, -1103). A critical loss cannot be mended by logging in again silently.
    /// </summary>
    public class SessionLostException : ApiRequestException
    {
        public SessionLostException(int errorCode, string message, bool isCritical)
            : base(errorCode, message)
        {
            IsCritical = isCritical;
        }

        public bool IsCritical { get; private set; }
    }
}
