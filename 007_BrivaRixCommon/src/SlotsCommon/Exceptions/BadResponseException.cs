using System;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The server answered something the client cannot read.
    /// </summary>
    public class BadResponseException : AppException
    {
        public BadResponseException()
        {
        }

        public BadResponseException(string message)
            : base(message)
        {
        }

        public BadResponseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
