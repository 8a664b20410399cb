using System;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// A failure of the application itself, reported to analytics.
    /// </summary>
    public class ApplicationException : AppException
    {
        public ApplicationException()
        {
        }

        public ApplicationException(string message)
            : base(message)
        {
        }

        public ApplicationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
