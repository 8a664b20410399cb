/*
 * Parses one purchase JSON string from the billing service a single time, in the constructor, into
 * read-only properties, and keeps the raw text and its signature so the exact signed data stays
 * available. orderId, packageName, productId, purchaseTime and purchaseToken are read
 * unconditionally, while purchaseState and developerPayload are optional; when either is absent,
 * PurchaseState stays 0 or DeveloperPayload stays null.
 */
using System;
using System.Json;

namespace Slots.Android.Payments
{
    public class Purchase
    {
        private readonly string _jsonPurchase;

        public Purchase(string itemType, string jsonPurchase, string signature)
        {
            ItemType = itemType;
            _jsonPurchase = jsonPurchase;

            // Text that parses as JSON but not as an object, such as an array, is rejected here
            // with an ArgumentException.
            var o = JsonValue.Parse(jsonPurchase) as JsonObject;
            if (o == null)
            {
                throw new ArgumentException("String doesn't contain valid json.", "jsonPurchase");
            }

            OrderId = o["orderId"];
            PackageName = o["packageName"];
            ProductId = o["productId"];
            // The value passes through its text form, so a JSON number such as 1500 converts to
            // the long 1500.
            PurchaseTime = Convert.ToInt64(o["purchaseTime"].ToString());

            PurchaseToken = o["purchaseToken"];

            if (o.ContainsKey("purchaseState"))
            {
                PurchaseState = Convert.ToInt32(o["purchaseState"].ToString());
            }

            if (o.ContainsKey("developerPayload"))
            {
                DeveloperPayload = o["developerPayload"];
            }

            Signature = signature;
        }

        public string ItemType { get; private set; }
        public string PackageName { get; private set; }
        public string OrderId { get; private set; }
        public string ProductId { get; private set; }
        public string DeveloperPayload { get; private set; }
        public long PurchaseTime { get; private set; }
        public int PurchaseState { get; private set; }
        public string PurchaseToken { get; private set; }
        public string Signature { get; private set; }

        public string PurchaseData
        {
            get { return _jsonPurchase; }
        }

        public override string ToString()
        {
            return string.Format("Purchase (type:{0}): {1}", ItemType, _jsonPurchase);
        }
    }
}
