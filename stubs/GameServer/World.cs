// Game server stand-in: the players, sessions, coupons and machines it keeps in memory, and the rules they share.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public class User
    {
        public long DbId;
        public string Guid;            // the device's guest id that owns this account (null once unlinked)
        public string SnId;            // social network id, null for a guest
        public string FirstName, LastName, Email;
        public int FriendsCount;
        public long Coins;
        public long Experience;
        public bool Paying;
        public int ClientType;
        public DateTime Created, LastLogin;
        public int MergesLeft = World.MaxMerges;

        // hourly bonus (SPECIAL_BONUS) cycle: four collects, then the super bonus
        public int HourlyBonusId;
        public DateTime HourlyReadyAt;
        public int HourlyCounter;
        public bool SuperBonusEverCollected;
        public bool RespinBought;

        // daily bonus wheel
        public DateTime? DailyCollectedAt;
        public int DailyStreak;        // 0-based day of the next collect, 0..4
        public int? DailySegment;      // segment fixed for the current day until it is collected

        // gradual bonus
        public DateTime GradualSince;

        public DateTime XpMultiplierEnd;
        public readonly HashSet<int> BoughtMachines = new HashSet<int>();
        public readonly List<Bonus> Bonuses = new List<Bonus>();
        public readonly List<int> MgapOwed = new List<int>();
        public int MysteryGiftLevelGiven = -1;
        public string RateAction;
        public bool NotificationsEnabled;
        public string DeviceToken;

        // coupons
        public readonly HashSet<string> GiftedToday = new HashSet<string>();
        public DateTime GiftDay;
        public int CouponsCollectedToday;
        public DateTime CouponDay;
        public long FreeSpins;         // spins of gifts collected, played on the next machine started

        public int Level => World.LevelOf(Experience);
        public int XpMultiplier => XpMultiplierEnd > World.Now ? 2 : 1;   // a bet's experience: doubled while double XP runs
        public bool IsSocial => SnId != null;
    }

    public class Bonus
    {
        public int Id;
        public string Type;            // SPECIAL_BONUS is kept on the user; these are the others
        public long Value;
        public SuperBonusSpin Spin;    // for MEGA_BONUS / RESPIN_MEGABONUS: the spin to collect
    }

    public class SuperBonusSpin
    {
        public int WinId, MultiplierId;
        public long[] Segments;
        public double[] Multipliers;
        public long Amount, Total;
        public bool FirstTime;
    }

    public class Session
    {
        public string Id;
        public User User;
        public string Guid;            // the guest id it was opened with
        public DateTime LastUsed;
        public int Error;              // 0 while alive, else the code its calls get
    }

    public class Coupon
    {
        public long Id;
        public string Token;
        public int TypeId;
        public long Value;
        public User Sender;
        public bool ForEvent;
        public int MaxCollects;
        public DateTime Expires;
        public bool Removed;
        public readonly HashSet<string> Receivers = new HashSet<string>();
        public readonly HashSet<long> CollectedBy = new HashSet<long>();
        public readonly HashSet<long> GainedBy = new HashSet<long>();
    }

    public class Machine
    {
        public int Id, Level, Index;
        public bool Golden, New, Featured, Upcoming;
        public string Name => World.MachineName(Id);
    }

    public class RestoreToken
    {
        public string Token, Email;
        public User User;
        public DateTime Created;
        public bool Used;
    }

    public class ApiError : Exception
    {
        public readonly int Code;
        public ApiError(int code, string message) : base(message) { Code = code; }
    }

    public class World
    {
        public const long GuestStartCoins = 50000;
        public const long FacebookRewardCoins = 10000;
        public const int MaxMerges = 3;
        public static readonly TimeSpan HourlyInterval = TimeSpan.FromMinutes(60);
        public static readonly TimeSpan SessionIdle = TimeSpan.FromHours(2);
        public static readonly int[] MachineIds = { 38, 45, 49, 50, 51, 52, 53, 54, 55, 57, 58, 59, 60, 61, 62, 63, 65, 66, 67, 68, 72, 73, 74, 75, 76, 78, 82, 84, 85 };
        // The machines played as plugins, as 45 is: those the slot stage sets nothing of its own
        // for (its listener provider's plain group); the others are reels slots, as 38 is.
        public static readonly int[] PluginMachineIds = { 45, 49, 50, 51 };

        public readonly Dictionary<long, User> Users = new Dictionary<long, User>();
        public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        public readonly Dictionary<string, Coupon> Coupons = new Dictionary<string, Coupon>();
        public readonly Dictionary<string, RestoreToken> RestoreTokens = new Dictionary<string, RestoreToken>();
        public readonly Dictionary<string, string> Mailbox = new Dictionary<string, string>();
        public readonly List<Machine> Machines = new List<Machine>();
        public readonly HashSet<int> ClientTypesSeen = new HashSet<int>();
        public readonly HashSet<string> UsedPurchaseTokens = new HashSet<string>();
        public readonly Contests Contests = new Contests();
        /// <summary>The draws of reel stops, wheels and gifts; a test may set its own.</summary>
        public Random Random = new Random();
        /// <summary>The reel stops of the next spins, in turn, before any are drawn (a test's own).</summary>
        public readonly Queue<int[]> Stops = new Queue<int[]>();
        public bool Maintenance;
        public Version MinClientVersion = new Version(0, 0);
        public readonly HashSet<int> DisabledFeatures = new HashSet<int>();

        private long _nextUserId = 1000, _nextCouponId = 1;
        private int _nextBonusId = 1, _nextTransaction = 1;

        public World()
        {
            // Machines unlock two levels apart; the last two are announced but not out yet, the two
            // before them stand in the golden room, and the newest released one is featured.
            for (var i = 0; i < MachineIds.Length; i++)
            {
                var n = MachineIds.Length;
                Machines.Add(new Machine
                {
                    Id = MachineIds[i], Index = i, Level = i < 3 ? 0 : (i - 2) * 2,
                    Upcoming = i >= n - 2, Golden = i == n - 3 || i == n - 4,
                    New = i >= n - 6 && i < n - 4, Featured = i == n - 5
                });
            }
        }

        /// <summary>How far a test moved the stand-in's clock past the machine's.</summary>
        public static TimeSpan ClockAhead;

        public static DateTime Now => DateTime.UtcNow + ClockAhead;

        public static string MachineName(int id) => "Slot " + id;

        // Levels count from 1 (the client takes level 0 for no level); level n starts at
        // 500 * (n - 1) * n experience.
        public static long LevelStart(int level) => 500L * (level - 1) * level;
        public static int LevelOf(long experience)
        {
            var level = 1;
            while (LevelStart(level + 1) <= experience) level++;
            return level;
        }
        public static long LevelReward(int level) => 1000L * level;

        public static long Seconds(DateTime until) => Math.Max(0, (long)Math.Ceiling((until - Now).TotalSeconds));

        public User NewUser(string guid, string snId)
        {
            var user = new User
            {
                DbId = _nextUserId++, Guid = guid, SnId = snId, Coins = GuestStartCoins,
                Created = Now, LastLogin = Now, HourlyBonusId = _nextBonusId++, HourlyReadyAt = Now, GradualSince = Now
            };
            Users[user.DbId] = user;
            return user;
        }

        public User FindByGuid(string guid) => guid == null ? null : Users.Values.FirstOrDefault(u => u.Guid == guid && !u.IsSocial);
        public User FindBySnId(string snId) => snId == null ? null : Users.Values.FirstOrDefault(u => u.SnId == snId);

        // A new session replaces the user's older ones, whose calls then get -1101.
        public Session OpenSession(User user, string guid)
        {
            foreach (var old in Sessions.Values.Where(s => s.User == user && s.Error == 0))
                old.Error = -1101;
            var session = new Session { Id = System.Guid.NewGuid().ToString("N"), User = user, Guid = guid, LastUsed = Now };
            Sessions[session.Id] = session;
            return session;
        }

        public User UserOf(string sessionId)
        {
            if (sessionId == null || !Sessions.TryGetValue(sessionId, out var session))
                throw new ApiError(-1102, "session unknown");
            if (session.Error == 0 && Now - session.LastUsed > SessionIdle)
                session.Error = -1102;
            // A guest session dies once its account was restored onto another device.
            if (session.Error == 0 && !session.User.IsSocial && session.Guid != null && session.User.Guid != session.Guid)
                session.Error = -1104;
            if (session.Error != 0)
                throw new ApiError(session.Error, session.Error == -1101 ? "session replaced by a newer login"
                    : session.Error == -1104 ? "account restored on another device" : "session expired");
            session.LastUsed = Now;
            return session.User;
        }

        public Bonus AddBonus(User user, string type, long value)
        {
            var bonus = new Bonus { Id = _nextBonusId++, Type = type, Value = value };
            user.Bonuses.Add(bonus);
            return bonus;
        }

        public int NewTransaction() => _nextTransaction++;

        public Coupon NewCoupon(User sender, int typeId, long value, bool forEvent)
        {
            var id = _nextCouponId++;
            var coupon = new Coupon
            {
                Id = id, TypeId = typeId, Value = value, Sender = sender, ForEvent = forEvent,
                MaxCollects = forEvent ? 5 : 0, Expires = Now.AddDays(7),
                Token = $"{id}_{typeId}_{sender.DbId}_{Random.Next(100000, 999999)}"
            };
            Coupons[coupon.Token] = coupon;
            return coupon;
        }

        public Machine Machine(int id) => Machines.FirstOrDefault(m => m.Id == id);
    }
}
