using System;
using Slots.Common.Exceptions;

namespace BrivaRix.Common.Exceptions
{
    /// <summary>
    /// Showing the welcome popup failed.
    /// </summary>
    public class WelcomePopupException : AppException
    {
        public WelcomePopupException()
        {
        }

        public WelcomePopupException(string message)
            : base(message)
        {
        }

        public WelcomePopupException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
