// Game server stand-in: personal offers: the deal a player's level earns at each trigger, the one running, the cooldown after it, and its purchase.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;

namespace GameServer
{
    // LobbyService.getPersonalOffers() -> PersonalOffers.PersonalOffersResponse {offers: [OfferInfo], activeOffer:
    //     null | OfferInfo, cooldown (seconds until another offer may start)}; OfferInfo {offerId, trigger (a
    //     TriggerType name), offer: {mobileProductID, offerCoinsAmount, offerCoinsCost, imageUrl}, timeToEnd (the
    //     seconds it runs, or has left when it is the active one)}.
    // LobbyService.activatePersonalOffer(offerId) -> PersonalOffersResponse after the call: the offer starts when it
    //     is one of the player's offers now, none started within the cooldown, and, for the out-of-money triggers,
    //     the player is low on coins; else nothing changes.
    // LobbyService.purchasePersonalOffer(offerId) -> the store transaction for the running offer (PaymentMethods.cs),
    //     or -1 when that offer is not running. The payment callback then pays the offer's coins, once.
    public static class OfferMethods
    {
        public static readonly TimeSpan Duration = TimeSpan.FromHours(1);
        public static readonly TimeSpan Cooldown = TimeSpan.FromHours(6);
        public const long LowBalance = 5000;

        // Each trigger's deal: a coin pack's price for twice the pack's coins at the player's level;
        // the out-of-money ones start only for a player low on coins.
        private static readonly (string Trigger, int Pack, double Cost, bool LowCoinsOnly)[] Deals =
        {
            ("Login", 1, 4.99, false), ("ReturnToLobby", 1, 4.99, false), ("AfterLevelUpPopup", 2, 9.99, false),
            ("ClosePaymentPage", 0, 1.99, false), ("RunOutOfMoney", 0, 1.99, true), ("BoughtSlotsWithoutMoney", 0, 1.99, true),
        };

        private class Running
        {
            public int OfferId, Deal;
            public long Coins;
            public DateTime End;
            public bool Reserved;
            public string ProductId => ProductOf(Deal);
        }

        private class State
        {
            public Running Active;
            public DateTime CooldownEnd;
        }

        private static readonly ConditionalWeakTable<User, State> States = new ConditionalWeakTable<User, State>();

        public static void Register()
        {
            Rpc.Add("LobbyService", "getPersonalOffers", Offers);
            Rpc.Add("LobbyService", "activatePersonalOffer", Activate);
            Rpc.Add("LobbyService", "purchasePersonalOffer", Purchase);
        }

        // The ids change with the level, so an earlier level's deal can't be started.
        private static int OfferId(User user, int deal) => (user.Level + 1) * 100 + deal + 1;
        private static string ProductOf(int deal) => "personal_offer_" + (Deals[deal].Pack + 1);
        /// <summary>The offers' store products, at the prices the offers ask.</summary>
        public static IEnumerable<(string ProductId, double Cost)> Products() => Deals.Select((deal, i) => (ProductOf(i), deal.Cost)).Distinct();

        private static long Coins(User user, int deal) => LobbyMethods.CoinPackQuantity(user, Deals[deal].Pack) * 2;

        private static JsonObject Offer(Call c, int offerId, int deal, long coins, long timeToEnd) => new JsonObject
        {
            ["offerId"] = offerId,
            ["trigger"] = Deals[deal].Trigger,
            ["offer"] = new JsonObject
            {
                ["mobileProductID"] = ProductOf(deal),
                ["offerCoinsAmount"] = coins,
                ["offerCoinsCost"] = Deals[deal].Cost,
                ["imageUrl"] = Program.ImageUrl(c.Host, "personal_offers/" + Deals[deal].Trigger + ".png"),
            },
            ["timeToEnd"] = timeToEnd,
        };

        // The running offer: started, not ended and not bought.
        private static Running Active(State state) => state.Active != null && state.Active.End > World.Now ? state.Active : null;

        private static JsonNode Offers(Call c)
        {
            var state = States.GetOrCreateValue(c.User);
            var active = Active(state);
            return new JsonObject
            {
                ["offers"] = J.Arr(Deals.Select((_, i) => Offer(c, OfferId(c.User, i), i, Coins(c.User, i), (long)Duration.TotalSeconds))),
                ["activeOffer"] = active == null ? null : Offer(c, active.OfferId, active.Deal, active.Coins, World.Seconds(active.End)),
                ["cooldown"] = World.Seconds(state.CooldownEnd),
            };
        }

        private static JsonNode Activate(Call c)
        {
            var user = c.User;
            var state = States.GetOrCreateValue(user);
            var deal = Enumerable.Range(0, Deals.Length).FirstOrDefault(i => OfferId(user, i) == c.Int("offerId"), -1);
            if (deal >= 0 && state.CooldownEnd <= World.Now && (!Deals[deal].LowCoinsOnly || user.Coins < LowBalance))
            {
                state.Active = new Running { OfferId = OfferId(user, deal), Deal = deal, Coins = Coins(user, deal), End = World.Now + Duration };
                state.CooldownEnd = World.Now + Cooldown;
            }
            return Offers(c);
        }

        private static JsonNode Purchase(Call c)
        {
            var active = Active(States.GetOrCreateValue(c.User));
            if (active == null || active.OfferId != c.Int("offerId"))
                return -1L;
            active.Reserved = true;
            return PaymentMethods.Open(c.World, c.User, active.ProductId);
        }

        /// <summary>
        /// Pays a store purchase of the player's reserved offer's product: its coins, and a
        /// mini-game as a coin pack owes; the offer then no longer runs. False when no reserved
        /// offer sells that product.
        /// </summary>
        public static bool Pay(World world, User user, string productId)
        {
            if (!States.TryGetValue(user, out var state) || state.Active == null || !state.Active.Reserved || state.Active.ProductId != productId)
                return false;
            user.Coins += state.Active.Coins;
            user.MgapOwed.Add(world.NewTransaction());
            state.Active = null;
            return true;
        }
    }
}
