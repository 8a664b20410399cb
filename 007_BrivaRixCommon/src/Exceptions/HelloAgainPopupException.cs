using System;
using Slots.Common.Exceptions;

namespace BrivaRix.Common.Exceptions
{
    /// <summary>
    /// Showing the hello-again popup failed.
    /// </summary>
    public class HelloAgainPopupException : AppException
    {
        public HelloAgainPopupException()
        {
        }

        public HelloAgainPopupException(string message)
            : base(message)
        {
        }

        public HelloAgainPopupException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
