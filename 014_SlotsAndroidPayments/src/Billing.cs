/*
 * Holds the shared constants for the payments code: the billing API version number, the two
 * item-type strings, and the numeric response codes that billing results are compared against.
 */
namespace Slots.Android.Payments
{
    public static class Billing
    {
        public const int ApiVersion = 3;
    }

    public static class ItemType
    {
        public const string InApp = "inapp";
        public const string Subscription = "subs";
    }

    /// <summary>
    /// Each value is set explicitly, so a raw integer status can be cast straight to a member; 0
    /// means success and every other value names a specific outcome.
    /// </summary>
    public enum ResponseCode
    {
        BILLING_RESPONSE_RESULT_OK = 0,
        BILLING_RESPONSE_RESULT_USER_CANCELED = 1,
        BILLING_RESPONSE_RESULT_SERVICE_UNAVAILABLE = 2,
        BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE = 3,
        BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE = 4,
        BILLING_RESPONSE_RESULT_DEVELOPER_ERROR = 5,
        BILLING_RESPONSE_RESULT_ERROR = 6,
        BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED = 7,
        BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED = 8
    }
}
