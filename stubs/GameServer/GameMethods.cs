// Game server stand-in: GameService, the slot machines' start-game, spin (free spins, re-spins, gifts' spins) and bonus-game picks, played on the machines MachinePackages serves.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;

namespace GameServer
{
    public static class GameMethods
    {
        public const int MiniGameId = 1;

        // A bonus game a spin won and the player still plays, round by round.
        private class OwedBonus
        {
            public long Bet, Total;
            public int Round;
        }

        private static readonly ConditionalWeakTable<User, Dictionary<int, OwedBonus>> Bonuses =
            new ConditionalWeakTable<User, Dictionary<int, OwedBonus>>();

        // The free spins (won or gifted) and re-spins the player holds on a machine, played before
        // any paid spin at the bet that won them (a gift's at the machine's least bet).
        private class Series
        {
            public long Bet, Win;                  // the spins' bet; what its free spins won
            public int Free, Gift, ReSpins, Total; // the free, gifted and re-spins left; the free spins given in all
            public bool Ended => Free + Gift + ReSpins == 0;
        }

        private static readonly ConditionalWeakTable<User, Dictionary<int, Series>> Held =
            new ConditionalWeakTable<User, Dictionary<int, Series>>();

        public static void Register()
        {
            Rpc.Add("GameService", "startGame", StartGame);
            Rpc.Add("GameService", "spin", Spin);
            Rpc.Add("GameService", "pickBonus", PickBonus);
        }

        // A bonus game owed on the machine, as a spin that won it leaves it (a test's own call).
        public static void OweBonus(User user, int machineId, long bet) =>
            Bonuses.GetOrCreateValue(user)[machineId] = new OwedBonus { Bet = bet };

        // A machine is played once the player's level reached it or it was bought.
        private static SlotMachine Machine(Call c)
        {
            var id = c.Int("gameSubTypeId");
            var listed = c.World.Machine(id);
            var machine = MachinePackages.Find(id);
            if (listed == null || machine == null || listed.Upcoming)
                throw new ApiError(2010, "no such machine " + id);
            if (listed.Level > c.User.Level && !c.User.BoughtMachines.Contains(id))
                throw new ApiError(2010, "machine " + id + " is locked");
            return machine;
        }

        private static OwedBonus Owed(Call c, SlotMachine machine) =>
            Bonuses.GetOrCreateValue(c.User).TryGetValue(machine.Id, out var owed) ? owed : null;

        private static Series HeldOn(Call c, SlotMachine machine) =>
            Held.GetOrCreateValue(c.User).TryGetValue(machine.Id, out var series) ? series : null;

        // The spins of the gifts the player collected start a series on a machine that takes free
        // spins (not the golden room's) once it holds nothing else; null when they do not.
        private static Series TakeGift(Call c, SlotMachine machine, Series series)
        {
            var user = c.User;
            if (series != null && !series.Ended || user.FreeSpins <= 0 || c.World.Machine(machine.Id).Golden || Owed(c, machine) != null)
                return null;
            series = new Series { Bet = machine.Bets[0], Gift = (int)user.FreeSpins, Total = (int)user.FreeSpins };
            user.FreeSpins = 0;
            return Held.GetOrCreateValue(user)[machine.Id] = series;
        }

        // What the series holds after a spin, the one that began it saying so.
        private static JsonObject Put(JsonObject spin, Series series, bool begun)
        {
            var s = series ?? new Series();
            spin["currentFreeSpins"] = s.Free + s.Gift;
            spin["totalFreeSpins"] = s.Total;
            spin["freeSpinsAmount"] = s.Win;
            spin["giftFreeSpins"] = s.Gift;
            spin["isNextSpinWillBeGift"] = s.ReSpins == 0 && s.Free == 0 && s.Gift > 0;
            spin["freeSpins"] = new JsonObject { ["isBegin"] = begun, ["isGift"] = s.Free == 0 && s.Gift > 0, ["count"] = s.Free + s.Gift };
            spin["reSpinCount"] = s.ReSpins;
            return spin;
        }

        private static JsonArray Rows(int[][] rows) => J.Arr(rows.Select(r => J.Arr(r)));

        private static JsonNode BonusInfo(OwedBonus owed) => owed == null ? null : new JsonObject
        {
            ["miniGameId"] = MiniGameId, ["bet"] = owed.Bet, ["round"] = owed.Round, ["totalWin"] = owed.Total,
        };

        // The reels start on a random stop: the rows that show ([row][reel]) and the same view per
        // reel with the row after it, as a spin gives it; a series held (or begun by gifts' spins)
        // goes on.
        private static JsonNode StartGame(Call c)
        {
            var machine = Machine(c);
            var series = HeldOn(c, machine);
            var gift = TakeGift(c, machine, series);
            series = gift ?? series;
            var view = machine.View(machine.RandomStops(c.World.Random));
            var rows = Enumerable.Range(0, machine.Rows).Select(row => view.Select(reel => reel[row]).ToArray()).ToArray();
            return new JsonObject
            {
                ["balance"] = c.User.Coins,
                ["bets"] = J.Arr(machine.Bets),
                ["bet"] = machine.Bets[0],
                ["reels"] = Rows(rows),
                ["viewReels"] = Rows(view),
                ["bonus"] = BonusInfo(Owed(c, machine)),
                ["series"] = series == null || series.Ended ? null
                    : Put(new JsonObject { ["viewReels"] = Rows(view), ["winLines"] = new JsonArray() }, series, gift != null),
            };
        }

        // A spin of a series held is free, at its bet: its re-spins first, then its free spins, then
        // a gift's. Else the bet is taken; it is also experience (twice while double XP runs), and a
        // level reached pays its reward. The reels stop at random and the lines pay (25 bets and
        // more a mega win, 10 a big one, else a line of the machine's five of a kind in a row), and
        // so does the machine's scatter. A paid spin's symbols may win the bonus game (played before
        // the next spin), else free spins, else re-spins; gifts' spins collected start once nothing
        // else is held. Until the player agreed or refused to rate the app, a level reached asks for
        // it (Available) and so does a big or mega win (Request on a plugin machine, as the plugin
        // stage reads it, else SpecialWinRateUs).
        private static JsonNode Spin(Call c)
        {
            var machine = Machine(c);
            var user = c.User;
            var bet = c.Long("bet");
            if (!machine.Bets.Contains(bet))
                throw new ApiError(-1001, "bad argument bet");
            if (Owed(c, machine) != null)
                throw new ApiError(2011, "the bonus game is to be played first");
            var series = HeldOn(c, machine);
            var free = series != null && !series.Ended;
            var reSpin = free && series.ReSpins > 0;
            if (free)
            {
                bet = series.Bet;
                if (reSpin)
                    series.ReSpins--;
                else if (series.Free > 0)
                    series.Free--;
                else
                    series.Gift--;
            }
            else if (user.Coins < bet)
                throw new ApiError(2009, "not enough coins");
            var taken = free ? 0 : bet;
            user.Coins -= taken;
            var level = user.Level;
            var xpMultiplier = user.XpMultiplier;
            user.Experience += taken * xpMultiplier;
            var view = machine.View(c.World.Stops.Count > 0 ? c.World.Stops.Dequeue() : machine.RandomStops(c.World.Random));
            var lines = machine.WinLines(view, bet, out var win);
            var inRow = lines.Select(line => ((JsonArray)line["iconsIndexes"]).Count).DefaultIfEmpty().Max();
            var scatter = machine.Scatter?.Won(machine, view);
            if (scatter != null)
            {
                lines.Add(new JsonObject { ["lineIndex"] = 0, ["iconsIndexes"] = J.Arr(scatter), ["winAmount"] = machine.Scatter.Pays * bet });
                win += machine.Scatter.Pays * bet;
            }
            user.Coins += win;
            c.World.Contests.Score(c.World, user, machine.Id, win);
            if (free && !reSpin)
                series.Win += win;
            JsonNode levelRewards = null;
            if (user.Level > level)
            {
                user.Coins += World.LevelReward(user.Level);
                levelRewards = new JsonObject { ["rewardCointAmount"] = World.LevelReward(user.Level) };
            }
            var winType = win >= 25 * bet ? "MegaWin" : win >= 10 * bet ? "BigWin" : inRow >= machine.KindInRow ? "FivekWin" : null;
            var rate = user.RateAction != "Agree" && user.RateAction != "NeverRespond";
            var bonus = !free && machine.Bonus.Won(machine, view) != null;
            var freeSpins = !free && !bonus && machine.FreeSpins?.Won(machine, view) != null;
            var reSpins = !free && !bonus && !freeSpins && machine.ReSpins?.Won(machine, view) != null;
            if (bonus)
                Bonuses.GetOrCreateValue(user)[machine.Id] = new OwedBonus { Bet = bet };
            if (freeSpins || reSpins)
                series = Held.GetOrCreateValue(user)[machine.Id] = freeSpins
                    ? new Series { Bet = bet, Free = machine.FreeSpins.Spins, Total = machine.FreeSpins.Spins }
                    : new Series { Bet = bet, ReSpins = machine.ReSpins.Spins };
            var gift = TakeGift(c, machine, series);
            series = gift ?? series;
            if (series != null && series.Ended)
                Held.GetOrCreateValue(user).Remove(machine.Id);
            return Put(new JsonObject
            {
                ["viewReels"] = Rows(view),
                ["winLines"] = lines,
                ["winAmount"] = win,
                ["bet"] = taken,
                ["balance"] = user.Coins,
                ["experience"] = user.Experience,
                ["experienceMultiplier"] = xpMultiplier,
                ["level"] = user.Level,
                ["winType"] = winType,
                ["levelRewards"] = levelRewards,
                ["rateStatus"] = !rate ? "None" : levelRewards != null ? "Available" : winType == "BigWin" || winType == "MegaWin"
                    ? (World.PluginMachineIds.Contains(machine.Id) ? "Request" : "SpecialWinRateUs") : "None",
                ["isBonus"] = bonus,
                ["miniGameId"] = bonus ? MiniGameId : 0,
                ["isScatter"] = freeSpins || scatter != null,
                ["scatterType"] = freeSpins ? "FREE_SPINS" : scatter != null ? "PAYING" : null,
            }, series, freeSpins || gift != null);
        }

        // Each round's pick holds the bet times one of the machine's pick values; the last round
        // pays the bonus game's total.
        private static JsonNode PickBonus(Call c)
        {
            var machine = Machine(c);
            var owed = Owed(c, machine) ?? throw new ApiError(2005, "no bonus game owed");
            var win = owed.Bet * machine.BonusPicks[c.World.Random.Next(machine.BonusPicks.Length)];
            owed.Total += win;
            var round = owed.Round++;
            var finished = owed.Round >= machine.BonusRounds;
            if (finished)
            {
                c.User.Coins += owed.Total;
                c.World.Contests.Score(c.World, c.User, machine.Id, owed.Total);
                Bonuses.GetOrCreateValue(c.User).Remove(machine.Id);
            }
            return new JsonObject
            {
                ["round"] = round, ["win"] = win, ["totalWin"] = owed.Total, ["finished"] = finished, ["balance"] = c.User.Coins,
            };
        }
    }
}
