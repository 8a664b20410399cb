using System;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The server answered that this account was restored on another device, so this device must
    /// log in anew.
    /// </summary>
    public class AccountRestoredOnAnotherDeviceException : AppException
    {
        public AccountRestoredOnAnotherDeviceException()
        {
        }

        public AccountRestoredOnAnotherDeviceException(string message)
            : base(message)
        {
        }

        public AccountRestoredOnAnotherDeviceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
