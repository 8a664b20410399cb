using System;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// An HTTP request came back with a failing status.
    /// </summary>
    public class HttpException : AppException
    {
        public HttpException()
        {
        }

        public HttpException(string message)
            : base(message)
        {
        }

        public HttpException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
