using System;
using System.Collections.Generic;

namespace Slots.Android.Payments
{
    /// <summary>
    /// Owned purchases, split into those whose signature verified and those whose did not; both
    /// lists are set only when the request succeeded.
    /// </summary>
    public class GetPurchasesResponse : Response
    {
        public GetPurchasesResponse(ResponseCode responseCode)
            : base(responseCode, null)
        {
        }

        public GetPurchasesResponse(ResponseCode responseCode, Exception exception)
            : base(responseCode, exception)
        {
        }

        public GetPurchasesResponse(List<Purchase> purchasedItems, List<Purchase> notVerifiedItems)
            : base(ResponseCode.BILLING_RESPONSE_RESULT_OK, null)
        {
            PurchasedItems = purchasedItems;
            NotVerifiedItems = notVerifiedItems;
        }

        public List<Purchase> PurchasedItems { get; private set; }
        public List<Purchase> NotVerifiedItems { get; private set; }
    }
}
