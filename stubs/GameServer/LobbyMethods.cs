// Game server stand-in: LobbyService, the player's profile, games, daily and gradual bonuses, mini-games after purchase, messages and prices.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public static class LobbyMethods
    {
        public const string DailyBonusType = "whell_fortune";
        private static readonly long[] DailySegments = { 500, 750, 1000, 1250, 1500, 2000, 2500, 3000, 4000, 5000, 7500, 10000 };
        private static readonly double[] CoinPackPrices = { 1.99, 4.99, 9.99, 19.99, 49.99, 99.99 };
        private const double XpMultiplierCost = 2.99, PayToReplayCost = 0.99, SbrCost = 0.99;
        private static readonly TimeSpan GradualInterval = TimeSpan.FromMinutes(10);
        private const int GradualMaxIntervals = 12;
        public const int XpMultiplierMinutes = 60;

        public static void Register()
        {
            Rpc.Add("LobbyService", "getUserInfo", c => UserInfo(c.User));
            Rpc.Add("LobbyService", "getGamesInfo", GamesInfo);
            Rpc.Add("LobbyService", "getDailyBonusInfo", DailyBonusInfo);
            Rpc.Add("LobbyService", "collectDailyBonus", CollectDailyBonus);
            Rpc.Add("LobbyService", "sendDailyBonusCheat", c => { c.User.DailyCollectedAt = World.Now.AddDays(-1); return null; });
            Rpc.Add("LobbyService", "getGradualBonusInfo", c => GradualInfo(c.User));
            Rpc.Add("LobbyService", "collectGradualBonus", CollectGradualBonus);
            Rpc.Add("LobbyService", "getMgapStatus", c => new JsonObject { ["mgapInfo"] = MgapInfo(c.User) });
            Rpc.Add("LobbyService", "collectMgap", CollectMgap);
            Rpc.Add("LobbyService", "getInAppMessages", InAppMessages);
            Rpc.Add("LobbyService", "getHighScores", HighScores);
            Rpc.Add("LobbyService", "getCurrencyCosts", CurrencyCosts);
            Rpc.Add("LobbyService", "getXPMultiplierCost", c => Price(c, "xp_multiplier", XpMultiplierCost, ("durationInMinutes", XpMultiplierMinutes)));
            Rpc.Add("LobbyService", "getUnlockMachineCost", UnlockMachineCost);
            Rpc.Add("LobbyService", "getPayToReplayCost", c => Price(c, "pay_to_replay", PayToReplayCost));
            Rpc.Add("LobbyService", "getSBRCost", c =>
            {
                var page = Page(c);
                page["currencyInfos"] = new JsonArray(new JsonObject { ["productId"] = "sbr_respin", ["cost"] = SbrCost });
                return page;
            });
            Rpc.Add("LobbyService", "rateApp", c => { c.User.RateAction = c.Str("action"); return null; });
        }

        public static JsonObject UserInfo(User user)
        {
            var level = user.Level;
            var xp = J.Typed("UserInfo.XPMultiplier");
            var xpRunning = user.XpMultiplierEnd > World.Now;
            xp["Status"] = xpRunning ? "Activated" : "Enabled";
            xp["timeToEnd"] = xpRunning ? (long)(user.XpMultiplierEnd - World.Now).TotalMilliseconds : 0;
            return new JsonObject
            {
                ["userInfo"] = new JsonObject
                {
                    ["userFirstName"] = user.FirstName,
                    ["balance"] = user.Coins,
                    ["timeTillNextDailyBonus"] = DailyReadyAt(user) is DateTime at ? World.Seconds(at) : 0,
                    ["dailyBonusCounter"] = DailyStreak(user),
                    ["dailyBonusMultiplier"] = DailyDay5Multiplier(user),
                    ["mgapInfo"] = MgapInfo(user),
                    ["features"] = new JsonArray(xp),
                },
                ["userLevel"] = new JsonObject
                {
                    ["level"] = level,
                    ["experience"] = user.Experience,
                    ["prevLevelExperience"] = World.LevelStart(level),
                    ["nextLevelExperience"] = World.LevelStart(level + 1),
                    ["nextLevelReward"] = World.LevelReward(level + 1),
                    ["coinsGiftTotalAmount"] = CouponMethods.GiftValue(1, user),
                },
            };
        }

        // A machine above the player's level can be unlocked for money unless it was bought.
        private static JsonNode GamesInfo(Call c)
        {
            var user = c.User;
            var subGames = c.World.Machines.Select(m => (JsonNode)new JsonObject
            {
                ["gameSubTypeId"] = m.Id, ["levelTypeId"] = m.Level, ["roomType"] = m.Golden ? 1 : 0, ["index"] = m.Index,
                ["newGame"] = m.New, ["featureGame"] = m.Featured, ["upcomming"] = m.Upcoming, ["maintenanceMode"] = false,
                ["readyForUnlockByMoney"] = !m.Upcoming && m.Level > user.Level && !user.BoughtMachines.Contains(m.Id),
                ["IsFreeSpinEnabled"] = !m.Golden,
            }).ToArray();
            return new JsonObject { ["games"] = new JsonArray(new JsonObject { ["id"] = 1, ["subGames"] = new JsonArray(subGames), ["experienceMultiplier"] = 1 }) };
        }

        // The wheel is collected once a day; collecting again within two days of the last collect
        // keeps the streak, whose fifth day pays the day-5 multiplier.
        private static DateTime? DailyReadyAt(User user) => user.DailyCollectedAt?.AddDays(1);
        private static int DailyStreak(User user) =>
            user.DailyCollectedAt is DateTime last && World.Now - last < TimeSpan.FromDays(2) ? user.DailyStreak : 0;
        private static int DailyDay5Multiplier(User user) => user.Paying ? 3 : 2;
        private static long LevelFactor(User user) => 1 + user.Level / 5;

        private static JsonNode DailyBonusInfo(Call c)
        {
            if (c.Str("type") != DailyBonusType)
                throw new ApiError(-1001, "unknown daily bonus " + c.Str("type"));
            var segments = DailySegments.Select((amount, i) => (JsonNode)new JsonObject { ["id"] = i + 1, ["winAmount"] = amount * LevelFactor(c.User) });
            return new JsonObject { ["segments"] = new JsonArray(segments.ToArray()), ["maxAmount"] = DailySegments.Max() * LevelFactor(c.User) };
        }

        // The day's segment is drawn once. A friends count of 0 or more only records the count and
        // reckons the shares; -1 collects with the last count recorded.
        private static JsonNode CollectDailyBonus(Call c)
        {
            var user = c.User;
            if (c.Str("type") != DailyBonusType)
                throw new ApiError(-1001, "unknown daily bonus " + c.Str("type"));
            if (DailyReadyAt(user) is DateTime at && at > World.Now)
                throw new ApiError(2004, "daily bonus already collected today");
            var friends = c.Int("friendsCount");
            if (friends >= 0)
                user.FriendsCount = friends;
            user.DailySegment ??= c.World.Random.Next(DailySegments.Length);
            var streak = DailyStreak(user);
            var amount = DailySegments[user.DailySegment.Value] * LevelFactor(user);
            var friendsAmount = amount * Math.Min(user.FriendsCount, 50) / 100;
            var housePercent = user.Paying ? 20 : 10;
            var houseAmount = amount * housePercent / 100;
            var multiplier = streak == 4 ? DailyDay5Multiplier(user) : 1;
            var total = (amount + friendsAmount + houseAmount) * multiplier;
            var answer = new JsonObject
            {
                ["segmentId"] = user.DailySegment.Value + 1, ["amount"] = amount, ["friendsAmount"] = friendsAmount,
                ["houseAmount"] = houseAmount, ["housePercent"] = housePercent, ["multiplier"] = multiplier, ["totalAmount"] = total,
            };
            if (friends < 0)
            {
                user.Coins += total;
                user.DailyStreak = (streak + 1) % 5;
                user.DailyCollectedAt = World.Now;
                user.DailySegment = null;
            }
            return answer;
        }

        private static int GradualIntervals(User user) =>
            Math.Min(GradualMaxIntervals, (int)((World.Now - user.GradualSince).Ticks / GradualInterval.Ticks));

        private static JsonNode GradualInfo(User user)
        {
            var filled = GradualIntervals(user);
            var next = user.GradualSince + TimeSpan.FromTicks(GradualInterval.Ticks * (filled + 1));
            return new JsonObject
            {
                ["amount"] = 100 * LevelFactor(user), ["totalInterval"] = filled,
                ["timeToEnd"] = filled == GradualMaxIntervals ? 0 : World.Seconds(next),
            };
        }

        private static JsonNode CollectGradualBonus(Call c)
        {
            var user = c.User;
            var amount = 100 * LevelFactor(user) * GradualIntervals(user);
            if (amount == 0)
                throw new ApiError(2002, "gradual bonus not filled yet");
            user.Coins += amount;
            user.GradualSince = World.Now;
            return new JsonObject { ["bonusAmount"] = amount };
        }

        private static JsonObject MgapInfo(User user) => new JsonObject { ["transactions"] = J.Arr(user.MgapOwed) };

        // A board of six rewards, five of coins and one double XP, one of them won; a transaction
        // plays once.
        private static JsonNode CollectMgap(Call c)
        {
            var user = c.User;
            var transaction = c.Int("transactionId");
            if (!user.MgapOwed.Remove(transaction))
                throw new ApiError(2005, "no such mini-game owed");
            var rewards = new JsonArray();
            for (var i = 0; i < 6; i++)
            {
                var coins = i < 5 ? (i + 1) * 2000 * LevelFactor(user) : 0;
                rewards.Add(new JsonObject
                {
                    ["rewardType"] = i < 5 ? "COINS" : "DOUBLE_XP",
                    ["rewardValue"] = i < 5 ? coins.ToString() : "60",
                    ["coinsAmount"] = coins,
                });
            }
            var win = c.World.Random.Next(6);
            if (win < 5)
                user.Coins += rewards[win]["coinsAmount"].GetValue<long>();
            else
                user.XpMultiplierEnd = (user.XpMultiplierEnd > World.Now ? user.XpMultiplierEnd : World.Now).AddMinutes(XpMultiplierMinutes);
            return new JsonObject { ["rewards"] = rewards, ["winRewardIndex"] = win };
        }

        // The marketing banner for all; a coins offer for players running low; a reminder of an
        // uncollected mystery gift.
        private static JsonNode InAppMessages(Call c)
        {
            var user = c.User;
            var messages = new JsonArray
            {
                Message(c, 1, "Marketing", "inapp/marketing.png"),
            };
            if (user.Coins < 10000)
                messages.Add(Message(c, 2, "Promotional", "inapp/buy_coins.png"));
            if (user.Bonuses.Any(b => b.Type == "MYSTERY_GIFT"))
                messages.Add(Message(c, 3, "Mysterygift", "inapp/mystery_gift.png"));
            return new JsonObject { ["messages"] = messages };
        }

        private static JsonObject Message(Call c, int id, string type, string image) => new JsonObject
        {
            ["messageId"] = id, ["url"] = Program.ImageUrl(c.Host, image), ["Type"] = type, ["Action"] = "None",
            ["Formation"] = "Banner", ["Status"] = "Active",
        };

        // The named social players' levels; with no names, the top twenty social players.
        private static JsonNode HighScores(Call c)
        {
            var ids = c.Strs("snIds");
            var players = c.World.Users.Values.Where(u => u.IsSocial && (ids.Length == 0 || ids.Contains(u.SnId)));
            if (ids.Length == 0)
                players = players.OrderByDescending(u => u.Experience).Take(20);
            return J.Arr(players.Select(u => new JsonObject
            {
                ["userSnId"] = u.SnId, ["firstName"] = u.FirstName, ["lastName"] = u.LastName, ["level"] = u.Level
            }));
        }

        private static JsonObject Page(Call c) => new JsonObject
        {
            ["trsMultiplier"] = c.User.Paying ? 1.5 : 1.0,
            ["commonImageUrlXml"] = $"<images><radioUrl>{Program.ImageUrl(c.Host, "payments/radio.png")}</radioUrl></images>",
            ["localizedImageUrlXml"] = $"<images><small>{Program.ImageUrl(c.Host, "payments/background_small.png")}</small></images>",
        };

        // Six coin packs; bigger packs carry a bigger discount, and the coins grow with the level.
        private static JsonNode CurrencyCosts(Call c)
        {
            var user = c.User;
            var page = Page(c);
            page["currencyInfos"] = new JsonArray(CoinPackPrices.Select((cost, i) =>
            {
                var info = J.Typed("Payments.CoinsCurrencyInfo");
                info["productId"] = "coins_" + (i + 1);
                info["cost"] = cost;
                info["quantity"] = (long)Math.Round(cost * 10000) * LevelFactor(user);
                info["discount"] = i * 10;
                info["quantityWithDiscount"] = CoinPackQuantity(user, i);
                info["isDefault"] = i == 2;
                return (JsonNode)info;
            }).ToArray());
            return page;
        }

        public static long CoinPackQuantity(User user, int pack)
        {
            var quantity = (long)Math.Round(CoinPackPrices[pack] * 10000) * LevelFactor(user);
            return quantity * (100 + pack * 10) / 100;
        }

        // Prices are for logged-in players only.
        private static JsonNode Price(Call c, string productId, double cost, params (string, JsonNode)[] more)
        {
            _ = c.User;
            var info = new JsonObject { ["productId"] = productId, ["cost"] = cost };
            foreach (var (name, value) in more)
                info[name] = value;
            return info;
        }

        // A machine costs more the higher its level; one already open can't be bought.
        private static JsonNode UnlockMachineCost(Call c)
        {
            var machine = c.World.Machine(c.Int("gameSubTypeId")) ?? throw new ApiError(-1001, "unknown machine");
            if (machine.Level <= c.User.Level || c.User.BoughtMachines.Contains(machine.Id))
                throw new ApiError(2008, "machine already open");
            return Price(c, "unlock_" + machine.Id, UnlockCost(machine),
                ("gameSubTypeId", machine.Id), ("machineName", machine.Name));
        }

        private static double UnlockCost(Machine machine) => 0.99 + 0.5 * (machine.Level / 10);

        /// <summary>
        /// What the lobby sells in the store, at the prices it asks: the coin packs, double XP, a
        /// replay, the super bonus's respin and each machine's unlock.
        /// </summary>
        public static IEnumerable<(string ProductId, double Cost)> Products(World world) =>
            CoinPackPrices.Select((cost, i) => ("coins_" + (i + 1), cost))
                .Append(("xp_multiplier", XpMultiplierCost)).Append(("pay_to_replay", PayToReplayCost)).Append(("sbr_respin", SbrCost))
                .Concat(world.Machines.Select(m => ("unlock_" + m.Id, UnlockCost(m))));
    }
}
