using System;
using Slots.Common.Exceptions;

namespace Slots.Common.Authentication.Flow
{
    /// <summary>
    /// The login flow failed.
    /// </summary>
    public class AuthenticationFlowException : AppException
    {
        public AuthenticationFlowException()
        {
        }

        public AuthenticationFlowException(string message)
            : base(message)
        {
        }

        public AuthenticationFlowException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
