// Game server stand-in: GameService, the slot machines' start-game, spin and bonus-game picks, played on the machines MachinePackages serves.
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

        private static JsonArray Rows(int[][] rows) => J.Arr(rows.Select(r => J.Arr(r)));

        private static JsonNode BonusInfo(OwedBonus owed) => owed == null ? null : new JsonObject
        {
            ["miniGameId"] = MiniGameId, ["bet"] = owed.Bet, ["round"] = owed.Round, ["totalWin"] = owed.Total,
        };

        // The reels start on a random stop: the rows that show ([row][reel]) and the same view per
        // reel with the row after it, as a spin gives it.
        private static JsonNode StartGame(Call c)
        {
            var machine = Machine(c);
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
            };
        }

        // The bet is taken, the reels stop at random and the lines pay (25 bets and more a mega win,
        // 10 a big one); enough bonus symbols owe a bonus game, which must be played before the
        // next spin. The bet is also experience; a level reached pays its reward.
        private static JsonNode Spin(Call c)
        {
            var machine = Machine(c);
            var user = c.User;
            var bet = c.Long("bet");
            if (!machine.Bets.Contains(bet))
                throw new ApiError(-1001, "bad argument bet");
            if (Owed(c, machine) != null)
                throw new ApiError(2011, "the bonus game is to be played first");
            if (user.Coins < bet)
                throw new ApiError(2009, "not enough coins");
            user.Coins -= bet;
            var level = user.Level;
            user.Experience += bet;
            var view = machine.View(machine.RandomStops(c.World.Random));
            var lines = machine.WinLines(view, bet, out var win);
            user.Coins += win;
            c.World.Contests.Score(c.World, user, machine.Id, win);
            JsonNode levelRewards = null;
            if (user.Level > level)
            {
                user.Coins += World.LevelReward(user.Level);
                levelRewards = new JsonObject { ["rewardCointAmount"] = World.LevelReward(user.Level) };
            }
            var bonus = machine.BonusSymbols(view) >= machine.BonusCount;
            if (bonus)
                Bonuses.GetOrCreateValue(user)[machine.Id] = new OwedBonus { Bet = bet };
            return new JsonObject
            {
                ["viewReels"] = Rows(view),
                ["winLines"] = lines,
                ["winAmount"] = win,
                ["bet"] = bet,
                ["balance"] = user.Coins,
                ["experience"] = user.Experience,
                ["level"] = user.Level,
                ["winType"] = win >= 25 * bet ? "MegaWin" : win >= 10 * bet ? "BigWin" : null,
                ["levelRewards"] = levelRewards,
                ["isBonus"] = bonus,
                ["miniGameId"] = bonus ? MiniGameId : 0,
            };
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
