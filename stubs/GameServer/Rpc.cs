// Game server stand-in: the batch RPC of the three messagebroker paths (format in Program.cs), its method table and JSON helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    /// <summary>
    /// One call of a batch: its arguments, and the session's player for methods that need one.
    /// </summary>
    public class Call
    {
        public readonly World World;
        public readonly JsonObject Args;
        public readonly string SessionId;
        public readonly string Host;
        private User _user;

        public Call(World world, JsonObject args, string sessionId, string host)
        {
            World = world;
            Args = args ?? new JsonObject();
            SessionId = sessionId;
            Host = host;
        }

        public User User => _user ??= World.UserOf(SessionId);

        private JsonNode Arg(string name)
        {
            if (!Args.TryGetPropertyValue(name, out var node) || node == null)
                throw new ApiError(-1001, "missing argument " + name);
            return node;
        }

        private T Value<T>(string name)
        {
            try { return Arg(name).GetValue<T>(); }
            catch (Exception e) when (e is InvalidOperationException || e is FormatException)
            {
                throw new ApiError(-1001, "bad argument " + name);
            }
        }

        public string Str(string name) => Args.TryGetPropertyValue(name, out var n) && n != null ? n.ToString() : null;
        public long Long(string name) => Arg(name).GetValueKind() == System.Text.Json.JsonValueKind.String ? long.Parse(Value<string>(name)) : Value<long>(name);
        public int Int(string name) => (int)Long(name);
        public bool Bool(string name) => Value<bool>(name);
        public string[] Strs(string name) =>
            Args.TryGetPropertyValue(name, out var n) && n is JsonArray a ? a.Select(i => i?.ToString()).ToArray() : new string[0];
    }

    public static class Rpc
    {
        // The services each messagebroker path hosts.
        public static readonly Dictionary<string, string[]> PathServices = new Dictionary<string, string[]>
        {
            ["/ClientApi/messagebroker/amf"] = new[] { "UserService", "GameService" },
            ["/casino-server/messagebroker/amf"] = new[] { "LobbyService", "BonusService", "ContestService" },
            ["/CouponServer/messagebroker/amf"] = new[] { "CouponService" },
        };

        public static readonly Dictionary<string, Func<Call, JsonNode>> Methods = new Dictionary<string, Func<Call, JsonNode>>();

        public static void Add(string service, string method, Func<Call, JsonNode> handler) => Methods[service + "." + method] = handler;

        /// <summary>
        /// Answers a batch: each call in order, an error in one leaving the others untouched.
        /// </summary>
        public static JsonObject Answer(World world, string path, JsonObject batch, string host)
        {
            if (!(batch["calls"] is JsonArray calls))
                throw new FormatException("no calls");
            var answers = new JsonArray();
            world.Contests.PayEnded(world);
            foreach (var item in calls)
            {
                var call = item as JsonObject ?? throw new FormatException("a call is not an object");
                var id = call["id"]?.DeepClone();
                var service = call["service"]?.ToString();
                var method = call["method"]?.ToString();
                JsonObject answer;
                try
                {
                    if (world.Maintenance)
                        throw new ApiError(-1000, "server in maintenance");
                    if (!PathServices[path].Contains(service) || !Methods.TryGetValue(service + "." + method, out var handler))
                        throw new ApiError(-1001, $"no method {service}.{method} at {path}");
                    var result = handler(new Call(world, call["args"] as JsonObject, call["session"]?.ToString(), host));
                    answer = new JsonObject { ["id"] = id, ["result"] = result };
                }
                catch (ApiError e)
                {
                    answer = new JsonObject { ["id"] = id, ["error"] = new JsonObject { ["code"] = e.Code, ["message"] = e.Message } };
                }
                answers.Add(answer);
            }
            return new JsonObject { ["answers"] = answers };
        }
    }

    public static class J
    {
        /// <summary>
        /// An object that names its client class first, the way ServiceStack.Text reads a field of
        /// a base type: name is relative to Slots.Common.Lobby.Model.
        /// </summary>
        public static JsonObject Typed(string name) =>
            new JsonObject { ["__type"] = "Slots.Common.Lobby.Model." + name + ", BrivaRix.Common" };

        public static JsonArray Arr<T>(IEnumerable<T> items) =>
            new JsonArray(items.Select(i => i is JsonNode n ? n : JsonValue.Create(i)).ToArray());
    }
}
