using System;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// Work went on after the game was disposed.
    /// </summary>
    public class GameDisposedException : AppException
    {
        public GameDisposedException()
        {
        }

        public GameDisposedException(string message)
            : base(message)
        {
        }

        public GameDisposedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
