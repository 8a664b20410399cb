using System;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The player declined to retry a failed server call, so the work that needed it is
    /// canceled.
    /// </summary>
    public class RetryingCanceledException : OperationCanceledException
    {
        public RetryingCanceledException()
        {
        }

        public RetryingCanceledException(string message)
            : base(message)
        {
        }

        public RetryingCanceledException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
