/*
 * A Response that carries the Purchase from a completed buy flow; the constructor taking a code
 * and an exception leaves Purchase null, for calls that failed before or during the flow.
 */
using System;

namespace Slots.Android.Payments
{
    public class PurchaseProductResponse : Response
    {
        private readonly Purchase _purchase;

        public PurchaseProductResponse(Purchase purchase, ResponseCode responseCode = ResponseCode.BILLING_RESPONSE_RESULT_OK)
            : base(responseCode, null)
        {
            _purchase = purchase;
        }

        public PurchaseProductResponse(ResponseCode responseCode, Exception exception = null)
            : base(responseCode, exception)
        {
        }

        public Purchase Purchase { get { return _purchase; } }
    }
}
