using System;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// A server call got no answer: no network, a timeout, or the connection dropped.
    /// </summary>
    public class NoResponseException : AppException
    {
        public NoResponseException()
        {
        }

        public NoResponseException(string message)
            : base(message)
        {
        }

        public NoResponseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
