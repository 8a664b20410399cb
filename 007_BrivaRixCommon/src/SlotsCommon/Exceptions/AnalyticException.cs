using System;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// Raised only to be reported to analytics as an error with its message.
    /// </summary>
    public class AnalyticException : Exception
    {
        public AnalyticException()
        {
        }

        public AnalyticException(string message)
            : base(message)
        {
        }

        public AnalyticException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
