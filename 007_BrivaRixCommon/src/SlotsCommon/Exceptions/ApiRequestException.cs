using System;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The server refused a call with an error code of its own.
    /// </summary>
    public class ApiRequestException : AppException
    {
        public ApiRequestException(int errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }
    }
}
