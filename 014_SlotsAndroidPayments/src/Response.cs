using System;

namespace Slots.Android.Payments
{
    /// <summary>
    /// The store's response code for a request, and the exception that explains a failure, if any.
    /// </summary>
    public class Response
    {
        public Response(ResponseCode responseCode, Exception exception)
        {
            ResponseCode = responseCode;
            Exception = exception;
        }

        public ResponseCode ResponseCode { get; private set; }
        public Exception Exception { get; private set; }
    }
}
