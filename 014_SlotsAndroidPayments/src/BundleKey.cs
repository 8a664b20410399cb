namespace Slots.Android.Payments
{
    /// <summary>
    /// Keys of the bundles and intent extras the store's billing API answers with.
    /// </summary>
    public static class BundleKey
    {
        public const string ResponseCode = "RESPONSE_CODE";
        public const string BuyIntent = "BUY_INTENT";
        public const string InAppPurchaseItemList = "INAPP_PURCHASE_ITEM_LIST";
        public const string InAppPurchaseDataList = "INAPP_PURCHASE_DATA_LIST";
        public const string InAppDataSignatureList = "INAPP_DATA_SIGNATURE_LIST";
        public const string InAppContinuationToken = "INAPP_CONTINUATION_TOKEN";
        public const string InAppPurchaseData = "INAPP_PURCHASE_DATA";
        public const string InAppDataSignature = "INAPP_DATA_SIGNATURE";
    }
}
