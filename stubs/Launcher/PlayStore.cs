// Launcher stand-in: the phone's Google Play billing: the store's billing service stand-in (stubs/PlayBilling) installed, listing the products the game server stand-in sells at its prices; nobody pays.
using System;
using System.Net.Http;
using System.Text.Json;
using Com.Android.Vending.Billing;

namespace Launcher
{
    /// <summary>
    /// A phone has Google Play's billing: apps bind to it and buy through it. Its products are
    /// those the game server stand-in (HTTP_PROXY names it) sells, at its prices in dollars, as Play
    /// lists those the app's developer gave it; none when no server is named. A buyer leaves its
    /// buy screen without paying.
    /// </summary>
    public static class PlayStore
    {
        public static void Install()
        {
            InAppBillingService.Install();
            var server = Environment.GetEnvironmentVariable("HTTP_PROXY");
            if (string.IsNullOrEmpty(server))
                return;
            using (var client = new HttpClient(new HttpClientHandler { UseProxy = false }))
            using (var products = JsonDocument.Parse(client.GetStringAsync(server.TrimEnd('/') + "/_stub/products").Result))
            {
                foreach (var product in products.RootElement.EnumerateArray())
                {
                    var productId = product.GetProperty("productId").GetString();
                    InAppBillingService.AddProduct(productId, productId, "", (long)Math.Round(product.GetProperty("cost").GetDouble() * 1e6), "USD");
                }
            }
        }
    }
}
