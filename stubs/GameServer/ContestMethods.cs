// Game server stand-in: ContestService, hourly contests on groups of machines, their standings and prizes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    /// <summary>
    /// Three contests run at a time, each for one clock hour (UTC), on its own group of machines.
    /// An instance's id is its hour number times ten plus its group. Scores come from play: a win
    /// on a machine of a running contest the player's level may enter is as many points there.
    /// A player is ranked once the score reaches the threshold; a contest that ended pays its top
    /// three their share of the jackpot.
    /// </summary>
    public class Contests
    {
        public const int Groups = 3;
        public const double Threshold = 1000;
        public static readonly double[] PrizeShares = { 0.5, 0.3, 0.2 };
        public readonly Dictionary<int, Dictionary<long, double>> Scores = new Dictionary<int, Dictionary<long, double>>();
        private readonly HashSet<int> _paid = new HashSet<int>();

        public static long HourOf(DateTime time) => (long)(time - DateTime.UnixEpoch).TotalHours;
        public static int InstanceId(long hour, int group) => (int)hour * 10 + group;
        public static int GroupOf(int instanceId) => instanceId % 10;
        public static DateTime EndOf(int instanceId) => DateTime.UnixEpoch.AddHours(instanceId / 10 + 1);
        public static int FromLevel(int group) => group * 5;
        public static long Jackpot(int group) => 100000L * (group + 1);

        public static List<int> MachinesOf(World world, int group) =>
            world.Machines.Where(m => !m.Upcoming && m.Index % Groups == group).Select(m => m.Id).ToList();

        // The players ranked: those whose score reached the threshold, best first.
        public List<KeyValuePair<long, double>> Standings(int instanceId) =>
            Scores.TryGetValue(instanceId, out var scores)
                ? scores.Where(s => s.Value >= Threshold).OrderByDescending(s => s.Value).ThenBy(s => s.Key).ToList()
                : new List<KeyValuePair<long, double>>();

        public double ScoreOf(int instanceId, User user) =>
            Scores.TryGetValue(instanceId, out var scores) && scores.TryGetValue(user.DbId, out var score) ? score : 0;

        public int RankOf(int instanceId, User user) => Standings(instanceId).FindIndex(s => s.Key == user.DbId);

        public static double Prize(int group, int rank) => rank >= 0 && rank < PrizeShares.Length ? Jackpot(group) * PrizeShares[rank] : 0;

        /// <summary>
        /// A win on the machine, as points in the contest running on it now.
        /// </summary>
        public void Score(World world, User user, int machineId, long win)
        {
            var machine = world.Machine(machineId);
            if (machine == null || win <= 0 || user.Level < FromLevel(machine.Index % Groups))
                return;
            var id = InstanceId(HourOf(World.Now), machine.Index % Groups);
            if (!Scores.TryGetValue(id, out var scores))
                Scores[id] = scores = new Dictionary<long, double>();
            scores[user.DbId] = ScoreOf(id, user) + win;
        }

        /// <summary>
        /// Each contest that has ended pays its top three their prize into their balance, once.
        /// </summary>
        public void PayEnded(World world)
        {
            foreach (var id in Scores.Keys.Where(id => EndOf(id) <= World.Now).ToList())
            {
                if (!_paid.Add(id))
                    continue;
                var standings = Standings(id);
                for (var rank = 0; rank < Math.Min(PrizeShares.Length, standings.Count); rank++)
                    if (world.Users.TryGetValue(standings[rank].Key, out var user))
                        user.Coins += (long)Prize(GroupOf(id), rank);
            }
        }
    }

    public static class ContestMethods
    {
        public static void Register()
        {
            Rpc.Add("ContestService", "getContestSettings", c =>
            {
                _ = c.User;
                return new JsonObject
                {
                    ["availableClientTypes"] = J.Arr(c.World.ClientTypesSeen.OrderBy(t => t)), ["availableInSa"] = true,
                    ["contestsAvailableFromLevel"] = 0,
                };
            });
            Rpc.Add("ContestService", "getContests", GetContests);
            Rpc.Add("ContestService", "getContestInfo", GetContestInfo);
            Rpc.Add("ContestService", "getWinnings", GetWinnings);
        }

        private static JsonObject Entity(Call c, int instanceId)
        {
            var group = Contests.GroupOf(instanceId);
            return new JsonObject
            {
                ["subContestId"] = instanceId, ["gameSubtypeId"] = J.Arr(Contests.MachinesOf(c.World, group)),
                ["ttf"] = World.Seconds(Contests.EndOf(instanceId)) * 1000d, ["duration"] = 3600000,
                ["jackpot"] = Contests.Jackpot(group), ["passedEligibilityThreshold"] = Passed(c, instanceId),
                ["fromLevel"] = Contests.FromLevel(group), ["toLevel"] = 1000,
            };
        }

        private static int Passed(Call c, int instanceId) => c.World.Contests.Standings(instanceId).Count;

        // The contests running now that the given level may enter.
        private static JsonNode GetContests(Call c)
        {
            var user = c.User;
            var level = c.Int("level");
            var hour = Contests.HourOf(World.Now);
            var list = new JsonArray();
            for (var group = 0; group < Contests.Groups && c.Int("gameTypeId") == 1; group++)
            {
                if (level < Contests.FromLevel(group))
                    continue;
                var id = Contests.InstanceId(hour, group);
                var rank = c.World.Contests.RankOf(id, user);
                list.Add(new JsonObject { ["contestListEntity"] = Entity(c, id), ["rank"] = rank, ["prize"] = Contests.Prize(group, rank) });
            }
            return list;
        }

        private static JsonObject Player(World world, long dbId, int rank, double score)
        {
            var user = world.Users.TryGetValue(dbId, out var u) ? u : null;
            return new JsonObject
            {
                ["rank"] = rank, ["firstName"] = user?.FirstName, ["userSnId"] = user?.SnId, ["saImageIndex"] = (int)(dbId % 8),
                ["value"] = score, ["NormalizedValue"] = Math.Floor(score),
            };
        }

        // Standings of a contest of the last day: the top three, the player and two on each side.
        private static JsonNode GetContestInfo(Call c)
        {
            var user = c.User;
            var id = c.Int("contestInstanceId");
            var end = Contests.EndOf(id);
            if (id < 0 || Contests.GroupOf(id) >= Contests.Groups || end > World.Now.AddHours(1) || end < World.Now.AddDays(-1))
                throw new ApiError(10003, "no such contest");
            var group = Contests.GroupOf(id);
            var standings = c.World.Contests.Standings(id);
            var rank = standings.FindIndex(s => s.Key == user.DbId);
            JsonArray Slice(int from, int to) => J.Arr(Enumerable.Range(Math.Max(0, from), Math.Max(0, Math.Min(standings.Count, to) - Math.Max(0, from)))
                .Select(i => Player(c.World, standings[i].Key, i, standings[i].Value)));
            return new JsonObject
            {
                ["clientContestInfoDto"] = new JsonObject
                {
                    ["subContestId"] = id, ["name"] = "Contest " + (group + 1), ["jackpot"] = Contests.Jackpot(group),
                    ["passedEligibilityThreshold"] = Passed(c, id), ["eligibilityTh"] = Contests.Threshold,
                    ["ttf"] = World.Seconds(end) * 1000d, ["duration"] = 3600000,
                },
                ["userInfoDto"] = Player(c.World, user.DbId, rank, c.World.Contests.ScoreOf(id, user)),
                ["highScores"] = Slice(0, 3),
                ["prevUsers"] = rank >= 0 ? Slice(rank - 2, rank) : new JsonArray(),
                ["nextUsers"] = rank >= 0 ? Slice(rank + 1, rank + 3) : new JsonArray(),
                ["prizesDistribution"] = J.Arr(Contests.PrizeShares),
            };
        }

        // Contests of the last day that have ended with the player in a prize place.
        private static JsonNode GetWinnings(Call c)
        {
            var user = c.User;
            var hour = Contests.HourOf(World.Now);
            var list = new JsonArray();
            for (var h = hour - 24; h < hour; h++)
                for (var group = 0; group < Contests.Groups; group++)
                {
                    var id = Contests.InstanceId(h, group);
                    var rank = c.World.Contests.RankOf(id, user);
                    if (rank >= 0 && rank < Contests.PrizeShares.Length)
                        list.Add(new JsonObject
                        {
                            ["contestInstanceId"] = id, ["gameSubType"] = J.Arr(Contests.MachinesOf(c.World, group)),
                            ["rank"] = rank, ["prize"] = Contests.Prize(group, rank),
                            ["contestEndTs"] = new DateTimeOffset(Contests.EndOf(id)).ToUnixTimeMilliseconds(),
                        });
                }
            return list;
        }
    }
}
