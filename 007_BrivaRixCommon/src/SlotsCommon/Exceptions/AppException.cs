using System;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The base of the errors the game's own code raises, such as a failed server call.
    /// </summary>
    public class AppException : Exception
    {
        public AppException()
        {
        }

        public AppException(string message)
            : base(message)
        {
        }

        public AppException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
