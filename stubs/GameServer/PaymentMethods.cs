// Game server stand-in: store payments: the transaction a client starts for a product, and the Android payment callback's form that names it.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using System.Web;

namespace GameServer
{
    // LobbyService.startPayment(productType, productId, transactionSource, paymentType, clientType) -> the
    //     transaction id (a number) the store purchase carries as its developer payload.
    // POST /casino-server/payment/callbacks/android (form: signed_data, signature, transaction_id):
    //     the store's purchase data (JSON: productId, purchaseToken, developerPayload) and its
    //     signature. The purchase pays as the JSON callback's does, for the transaction's player,
    //     once it names the transaction's product and carries its id as the payload.
    public static class PaymentMethods
    {
        private class Transaction
        {
            public User User;
            public string ProductId;
        }

        private static readonly ConditionalWeakTable<World, Dictionary<long, Transaction>> Transactions =
            new ConditionalWeakTable<World, Dictionary<long, Transaction>>();

        public static void Register()
        {
            Rpc.Add("LobbyService", "startPayment", c =>
                Open(c.World, c.User, c.Str("productId") ?? throw new ApiError(-1001, "missing argument productId")));
        }

        /// <summary>
        /// Opens the player's transaction for a product; its id is the store purchase's payload.
        /// </summary>
        public static long Open(World world, User user, string productId)
        {
            long id = world.NewTransaction();
            Transactions.GetOrCreateValue(world)[id] = new Transaction { User = user, ProductId = productId };
            return id;
        }

        /// <summary>
        /// The callback's form as the JSON purchase the payment callback takes: the session of the
        /// transaction's player and the purchase token, left out when the purchase does not match
        /// the transaction (then nothing pays).
        /// </summary>
        public static string ToPurchase(World world, string form)
        {
            var fields = HttpUtility.ParseQueryString(form);
            var data = JsonNode.Parse(fields["signed_data"] ?? "{}") as JsonObject ?? new JsonObject();
            var productId = data["productId"]?.ToString();
            var purchase = new JsonObject { ["productId"] = productId };
            if (long.TryParse(fields["transaction_id"], out var id)
                && Transactions.GetOrCreateValue(world).TryGetValue(id, out var transaction)
                && transaction.ProductId == productId && data["developerPayload"]?.ToString() == id.ToString())
            {
                purchase["sessionId"] = world.Sessions.Values.Where(s => s.User == transaction.User && s.Error == 0)
                    .OrderByDescending(s => s.LastUsed).FirstOrDefault()?.Id;
                purchase["purchaseToken"] = data["purchaseToken"]?.ToString();
            }
            return purchase.ToJsonString();
        }
    }
}
