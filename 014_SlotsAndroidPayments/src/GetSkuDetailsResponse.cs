using System;
using System.Collections.Generic;

namespace Slots.Android.Payments
{
    /// <summary>
    /// Product details for a query; SkuDetails is set only when the query succeeded.
    /// </summary>
    public class GetSkuDetailsResponse : Response
    {
        public GetSkuDetailsResponse(ResponseCode responseCode, Exception exception)
            : base(responseCode, exception)
        {
        }

        public GetSkuDetailsResponse(List<SkuDetail> skuDetails)
            : base(ResponseCode.BILLING_RESPONSE_RESULT_OK, null)
        {
            SkuDetails = skuDetails;
        }

        public List<SkuDetail> SkuDetails { get; private set; }
    }
}
