/*
 * Wraps a single SKU details JSON object. The constructor parses the text once into read-only
 * properties and keeps the raw string so ToString can echo it.
 */
using System;
using System.Json;

namespace Slots.Android.Payments {
    public class SkuDetail {
        readonly string _jsonSkuDetail;

        public SkuDetail(string jsonSkuDetail) {
            _jsonSkuDetail = jsonSkuDetail;

            // The as-cast yields null for arrays or primitive values, so only a top-level JSON
            // object gets past this check; malformed text already makes Parse throw.
            var parsedJson = JsonValue.Parse(jsonSkuDetail) as JsonObject;
            if (parsedJson == null) {
                throw new ArgumentException("String doesn't contain valid json.", "jsonSkuDetail");
            }

            // These five keys are read without a presence check, so the object must contain all of
            // them.
            ProductId = parsedJson["productId"];
            ItemType = parsedJson["type"];
            Price = parsedJson["price"];
            Title = parsedJson["title"];
            Description = parsedJson["description"];
            // The two optional fields fall back to 0 and an empty string; micros are millionths of
            // the unit, so 1990000 means 1.99.
            PriceAmountMicros = parsedJson.ContainsKey("price_amount_micros") ? (long)parsedJson["price_amount_micros"] : 0L;
            PriceCurrencyCode = parsedJson.ContainsKey("price_currency_code") ? (string)parsedJson["price_currency_code"] : string.Empty;
        }

        public string ProductId { get; private set; }
        public string ItemType { get; private set; }
        public string Price { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public long PriceAmountMicros { get; private set; }
        public string PriceCurrencyCode { get; private set; }

        public override string ToString() {
            return string.Format("SkuDetail: {0}", _jsonSkuDetail);
        }
    }
}
