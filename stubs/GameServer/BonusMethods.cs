// Game server stand-in: BonusService, the hourly bonus cycle, the super bonus wheel and its paid re-spin, the mystery gift and other held bonuses.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public static class BonusMethods
    {
        private static readonly long[] SuperBonusSegments = { 5000, 7500, 10000, 15000, 20000, 25000, 40000, 50000 };
        private static readonly double[] SuperBonusMultipliers = { 1, 2, 3, 5 };

        public static void Register()
        {
            Rpc.Add("BonusService", "getUserBonuses", c => UserBonuses(c.User));
            Rpc.Add("BonusService", "collectUserBonus", Collect);
            Rpc.Add("BonusService", "getMysteryGiftLevel", c => MysteryGiftLevel(c.User));
            Rpc.Add("BonusService", "createMysteryGiftBonus", CreateMysteryGift);
            Rpc.Add("BonusService", "getSuperBonusInfo", SuperBonusInfo);
            Rpc.Add("BonusService", "getBonusRecoveryInfo", c => new JsonObject { ["respinRecover"] = c.User.RespinBought });
            Rpc.Add("BonusService", "spinSuperBonus", c => Spin(c, "MEGA_BONUS"));
            Rpc.Add("BonusService", "respinSuperBonus", c => Spin(c, "RESPIN_MEGABONUS"));
        }

        private static long HourlyValue(User user) => 500 + 50L * user.Level;
        private static bool SuperBonusDue(User user) => user.HourlyCounter == 4 && user.HourlyReadyAt <= World.Now;

        private static JsonObject HourlyInfo(User user) => new JsonObject
        {
            ["timeToNextBonus"] = World.Seconds(user.HourlyReadyAt), ["specialBonusCounter"] = user.HourlyCounter
        };

        private static JsonNode UserBonuses(User user)
        {
            var list = new JsonArray(new JsonObject
            {
                ["bonusId"] = user.HourlyBonusId, ["bonusType"] = "SPECIAL_BONUS", ["bonusValue"] = HourlyValue(user), ["bonusInfo"] = HourlyInfo(user)
            });
            foreach (var bonus in user.Bonuses)
            {
                var item = new JsonObject { ["bonusId"] = bonus.Id, ["bonusType"] = bonus.Type, ["bonusValue"] = bonus.Value };
                if (bonus.Spin != null)
                {
                    var info = J.Typed("Bonus.SpinResultSuperBonusInfo");
                    info["spinResultDto"] = SpinResult(bonus);
                    item["bonusInfo"] = info;
                }
                list.Add(item);
            }
            return new JsonObject { ["userBonuses"] = list, ["specialBonusGivenIntervals"] = (long)World.HourlyInterval.TotalMinutes };
        }

        // The hourly bonus pays once per interval, four times, and then waits for the super bonus;
        // a held bonus pays once and is gone. A super bonus spin must be collected under its kind.
        private static JsonNode Collect(Call c)
        {
            var user = c.User;
            var id = c.Int("bonusId");
            var type = c.Str("bonusType") ?? "";
            JsonObject info;
            long paid;
            string kind;
            if (id == user.HourlyBonusId)
            {
                if (user.HourlyReadyAt > World.Now)
                    throw new ApiError(2002, "bonus not ready");
                if (user.HourlyCounter == 4)
                    throw new ApiError(2003, "the super bonus is due");
                paid = HourlyValue(user);
                user.HourlyCounter++;
                user.HourlyReadyAt = World.Now + World.HourlyInterval;
                kind = "SPECIAL_BONUS";
                info = HourlyInfo(user);
            }
            else
            {
                var bonus = user.Bonuses.FirstOrDefault(b => b.Id == id) ?? throw new ApiError(2001, "no such bonus");
                if (bonus.Spin != null && type != bonus.Type)
                    throw new ApiError(-1001, "collect " + bonus.Type + " as " + bonus.Type);
                user.Bonuses.Remove(bonus);
                paid = bonus.Value;
                kind = bonus.Type;
                info = null;
                if (bonus.Spin != null)
                {
                    // The wheel ends the hourly cycle; after the first spin one paid re-spin is offered.
                    user.SuperBonusEverCollected = true;
                    if (bonus.Type == "RESPIN_MEGABONUS")
                        user.RespinBought = false;
                    user.HourlyCounter = 0;
                    user.HourlyReadyAt = World.Now + World.HourlyInterval;
                    info = J.Typed("Bonus.SuperBonusInfo");
                    info["reSpinAvailable"] = bonus.Type == "MEGA_BONUS";
                    info["timeToNextBonus"] = World.Seconds(user.HourlyReadyAt);
                    info["specialBonusCounter"] = 0;
                }
            }
            user.Coins += paid;
            return new JsonObject
            {
                ["bonusId"] = id, ["bonusType"] = kind, ["bonusValue"] = kind == "SPECIAL_BONUS" ? HourlyValue(user) : paid,
                ["bonusInfo"] = info, ["bonusOperationStatus"] = "SUCCESSFUL", ["balance"] = user.Coins,
            };
        }

        // The mystery gift comes at every fifth level.
        private static int MysteryGiftLevel(User user) => (user.Level / 5 + 1) * 5;

        private static JsonNode CreateMysteryGift(Call c)
        {
            var user = c.User;
            var bonus = user.Bonuses.FirstOrDefault(b => b.Type == "MYSTERY_GIFT");
            if (bonus == null)
            {
                if (user.Level < 5 || user.MysteryGiftLevelGiven >= user.Level / 5 * 5)
                    throw new ApiError(2003, "no mystery gift at this level");
                user.MysteryGiftLevelGiven = user.Level / 5 * 5;
                bonus = c.World.AddBonus(user, "MYSTERY_GIFT", 1000L * (c.World.Random.Next(5) + 1) * (1 + user.Level / 5));
            }
            return new JsonObject { ["bonus"] = new JsonObject { ["bonusId"] = bonus.Id, ["bonusType"] = bonus.Type, ["bonusValue"] = bonus.Value } };
        }

        private static long[] Segments(User user) => SuperBonusSegments.Select(s => s * (1 + user.Level / 10)).ToArray();

        private static JsonNode SuperBonusInfo(Call c)
        {
            var segments = Segments(c.User);
            return new JsonObject
            {
                ["megaBonus"] = new JsonObject
                {
                    ["segments"] = J.Arr(segments.Select(s => (double)s)), ["multipliers"] = J.Arr(SuperBonusMultipliers),
                    ["MaxWin"] = (long)(segments.Max() * SuperBonusMultipliers.Max()),
                }
            };
        }

        // A spin draws a segment and a multiplier and holds the win as a bonus to collect. The first
        // spin needs the super bonus due; a re-spin needs one bought and not yet spun.
        private static JsonNode Spin(Call c, string kind)
        {
            var user = c.User;
            var held = user.Bonuses.FirstOrDefault(b => b.Type == kind);
            if (held == null)
            {
                if (kind == "MEGA_BONUS" ? !SuperBonusDue(user) : !user.RespinBought)
                    throw new ApiError(2003, "no super bonus to spin");
                var segments = Segments(user);
                var spin = new SuperBonusSpin
                {
                    WinId = c.World.Random.Next(segments.Length) + 1, MultiplierId = c.World.Random.Next(SuperBonusMultipliers.Length),
                    Segments = segments, Multipliers = SuperBonusMultipliers, FirstTime = !user.SuperBonusEverCollected,
                };
                spin.Amount = segments[spin.WinId - 1];
                spin.Total = (long)(spin.Amount * SuperBonusMultipliers[spin.MultiplierId]);
                held = c.World.AddBonus(user, kind, spin.Total);
                held.Spin = spin;
            }
            return new JsonObject { ["spinResultDto"] = SpinResult(held) };
        }

        private static JsonObject SpinResult(Bonus bonus)
        {
            var spin = bonus.Spin;
            return new JsonObject
            {
                ["bonusId"] = bonus.Id, ["winId"] = spin.WinId, ["multiplierId"] = spin.MultiplierId,
                ["bonusSegments"] = J.Arr(spin.Segments.Select((s, i) => new JsonObject { ["segmentId"] = i + 1, ["value"] = (int)s })),
                ["multiplierSegments"] = J.Arr(spin.Multipliers), ["megaBonusAmount"] = spin.Amount, ["totalAmount"] = spin.Total,
                ["firstTimeSuperBonus"] = spin.FirstTime,
            };
        }
    }
}
