using System;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// A resource the game needs could not be loaded.
    /// </summary>
    public class ResourceException : AppException
    {
        public ResourceException()
        {
        }

        public ResourceException(string message)
            : base(message)
        {
        }

        public ResourceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
