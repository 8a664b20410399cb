using System;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The server answered that it is down for maintenance.
    /// </summary>
    public class MaintenanceModeException : AppException
    {
        public MaintenanceModeException()
        {
        }

        public MaintenanceModeException(string message)
            : base(message)
        {
        }

        public MaintenanceModeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
