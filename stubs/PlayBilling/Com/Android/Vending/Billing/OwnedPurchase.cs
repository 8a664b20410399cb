// Stand-in for Google Play's billing service: a purchase a package owns until it consumes it, with the data and signature the store gave it.
namespace Com.Android.Vending.Billing
{
    sealed class OwnedPurchase
    {
        internal OwnedPurchase(string packageName, string productId, string token, string data, string signature)
        {
            PackageName = packageName;
            ProductId = productId;
            Token = token;
            Data = data;
            Signature = signature;
        }

        internal string PackageName { get; private set; }
        internal string ProductId { get; private set; }
        internal string Token { get; private set; }
        internal string Data { get; private set; }
        internal string Signature { get; private set; }
    }
}
