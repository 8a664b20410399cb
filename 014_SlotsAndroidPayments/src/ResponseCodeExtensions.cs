using Android.Content;
using Android.OS;

namespace Slots.Android.Payments
{
    /// <summary>
    /// Reads the store's response code from its answers. An answer without one is OK, as the
    /// billing API documents.
    /// </summary>
    public static class ResponseCodeExtensions
    {
        public static ResponseCode GetResponseCode(this Bundle bundle)
        {
            return (ResponseCode)bundle.GetInt(BundleKey.ResponseCode);
        }

        public static ResponseCode GetResponseCode(this Intent intent)
        {
            return (ResponseCode)intent.GetIntExtra(BundleKey.ResponseCode, (int)ResponseCode.BILLING_RESPONSE_RESULT_OK);
        }
    }
}
