// Game server stand-in: CouponService, gifts between players and the coupons of shared posts.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public static class CouponMethods
    {
        public const int DailyCollectLimit = 10;

        public static void Register()
        {
            Rpc.Add("CouponService", "getCoupons", GetCoupons);
            Rpc.Add("CouponService", "collectCoupon", CollectCoupon);
            Rpc.Add("CouponService", "gainCoupon", GainCoupon);
            Rpc.Add("CouponService", "createCoupon", CreateCoupon);
            // Every sharing event gives away coins.
            Rpc.Add("CouponService", "createCouponEvent", c => { _ = c.User; return new JsonObject { ["couponTypeId"] = 1 }; });
            Rpc.Add("CouponService", "sendCoupon", SendCoupon);
            Rpc.Add("CouponService", "getTodayRecievers", c => J.Arr(GiftedToday(c.User)));
        }

        // Coins gifts grow with the sender's level; spins gifts are counted in spins (a friend's,
        // as its row in the gifts popup tells, five).
        public static long GiftValue(int typeId, User sender)
        {
            switch (typeId)
            {
                case 1: return 1000L * (1 + sender.Level / 5);
                case 4: return 10;
                case 2: case 3: return 5;
                case 5: return 25;
                case 6: return 1;
                case 7: return 5000;
                default: throw new ApiError(-1001, "unknown coupon type " + typeId);
            }
        }

        private static System.Collections.Generic.HashSet<string> GiftedToday(User user)
        {
            if (user.GiftDay != World.Now.Date)
            {
                user.GiftDay = World.Now.Date;
                user.GiftedToday.Clear();
            }
            return user.GiftedToday;
        }

        private static JsonObject Json(Coupon coupon, User viewer) => new JsonObject
        {
            ["couponId"] = coupon.Id, ["couponToken"] = coupon.Token, ["giftTypeId"] = coupon.TypeId,
            ["giftTypeValue"] = coupon.Value.ToString(), ["senderSnId"] = coupon.Sender.SnId,
            ["senderFirstName"] = coupon.Sender.FirstName,
            // A gift can be answered with one back unless the viewer already gifted its sender today.
            ["isGiftBackAllowed"] = viewer != null && coupon.Sender.SnId != null && !GiftedToday(viewer).Contains(coupon.Sender.SnId) ? 1 : 0,
        };

        private static bool Live(Coupon coupon) => !coupon.Removed && coupon.Expires > World.Now;

        // The gifts addressed to the player that it has not collected yet.
        private static JsonNode GetCoupons(Call c)
        {
            var user = c.User;
            var coupons = c.World.Coupons.Values.Where(k => Live(k) && user.SnId != null && k.Receivers.Contains(user.SnId) && !k.CollectedBy.Contains(user.DbId));
            return J.Arr(coupons.OrderBy(k => k.Id).Select(k => Json(k, user)));
        }

        private static Coupon Find(Call c) =>
            c.World.Coupons.TryGetValue(c.Str("couponToken") ?? "", out var coupon) ? coupon : throw new ApiError(1001, "unknown coupon");

        // A gift goes to its receivers only; a shared post's coupon to its first five takers. A
        // player takes one coupon once, and at most ten a day.
        private static JsonNode CollectCoupon(Call c)
        {
            var user = c.User;
            var coupon = Find(c);
            if (!coupon.ForEvent && (user.SnId == null || !coupon.Receivers.Contains(user.SnId)))
                throw new ApiError(1001, "coupon not addressed to this player");
            if (!Live(coupon))
                throw new ApiError(1002, "coupon expired or removed");
            if (coupon.CollectedBy.Contains(user.DbId))
                throw new ApiError(1007, "coupon already collected");
            if (coupon.CollectedBy.Count >= coupon.MaxCollects)
                throw new ApiError(1003, "coupon collected by its maximum number of players");
            if (user.CouponDay != World.Now.Date)
            {
                user.CouponDay = World.Now.Date;
                user.CouponsCollectedToday = 0;
            }
            if (user.CouponsCollectedToday >= DailyCollectLimit)
                throw new ApiError(1009, "no more coupons today");
            user.CouponsCollectedToday++;
            coupon.CollectedBy.Add(user.DbId);
            return null;
        }

        // Pays a collected coupon, once: coins to the balance, spins to the spins held.
        private static JsonNode GainCoupon(Call c)
        {
            var user = c.User;
            var coupon = Find(c);
            if (!coupon.CollectedBy.Contains(user.DbId))
                throw new ApiError(1001, "coupon not collected");
            if (!coupon.GainedBy.Add(user.DbId))
                throw new ApiError(1007, "coupon already gained");
            if (coupon.TypeId == 1 || coupon.TypeId == 7)
                user.Coins += coupon.Value;
            else
                user.FreeSpins += coupon.Value;
            return new JsonObject { ["coupon"] = Json(coupon, user) };
        }

        private static JsonNode CreateCoupon(Call c)
        {
            var user = c.User;
            var typeId = c.Int("couponTypeId");
            var coupon = c.World.NewCoupon(user, typeId, GiftValue(typeId, user), c.Bool("forEvent"));
            return new JsonObject { ["coupon"] = Json(coupon, null) };
        }

        // Addresses the sender's own gift coupon to friends, each of whom may take it once.
        private static JsonNode SendCoupon(Call c)
        {
            var user = c.User;
            var coupon = Find(c);
            if (coupon.Sender != user || coupon.ForEvent)
                throw new ApiError(1001, "not this player's gift");
            var receivers = c.Strs("receiverIds").Where(r => !string.IsNullOrEmpty(r)).ToArray();
            foreach (var receiver in receivers)
            {
                coupon.Receivers.Add(receiver);
                GiftedToday(user).Add(receiver);
            }
            coupon.MaxCollects = coupon.Receivers.Count;
            return null;
        }
    }
}
