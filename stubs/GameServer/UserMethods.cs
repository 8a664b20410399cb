// Game server stand-in: UserService, the login, merge, logout and account-restore rules.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public static class UserMethods
    {
        public static void Register()
        {
            Rpc.Add("UserService", "preLogin", PreLogin);
            Rpc.Add("UserService", "login", Login);
            Rpc.Add("UserService", "merge", Merge);
            Rpc.Add("UserService", "logout", c => { c.World.UserOf(c.SessionId); c.World.Sessions[c.SessionId].Error = -1102; return null; });
            Rpc.Add("UserService", "updateAuthProperties", UpdateAuthProperties);
            Rpc.Add("UserService", "sendRequestForToken", SendRequestForToken);
            Rpc.Add("UserService", "restoreAccount", RestoreAccount);
            Rpc.Add("UserService", "sendNotificationEnabled", c =>
            {
                c.User.NotificationsEnabled = c.Bool("enabled");
                c.User.DeviceToken = c.Str("deviceToken");
                return null;
            });
        }

        private static bool UpdateRequired(Call c) =>
            Version.TryParse(c.Str("clientVersion"), out var v) && v < c.World.MinClientVersion;

        // A player counts as returning after a week away.
        private static bool Returning(User user) => user != null && World.Now - user.LastLogin > TimeSpan.FromDays(7);

        private static JsonNode PreLogin(Call c)
        {
            var guest = c.World.FindByGuid(c.Str("authenticationGuid"));
            return new JsonObject
            {
                ["facebookRewardCoins"] = World.FacebookRewardCoins,
                ["returningUser"] = Returning(guest),
                ["updateRequired"] = UpdateRequired(c),
            };
        }

        private static JsonNode Login(Call c)
        {
            var world = c.World;
            if (UpdateRequired(c))
                return new JsonObject { ["updateRequired"] = true };

            var guid = c.Str("authenticationGuid");
            var guest = world.FindByGuid(guid);
            User user;
            var isNew = false;
            JsonObject merge = null;
            switch (c.Str("credentialType"))
            {
                case "Guest":
                    if (string.IsNullOrEmpty(guid))
                        throw new ApiError(-1001, "a guest login needs its authenticationGuid");
                    user = guest;
                    if (user == null)
                    {
                        user = world.NewUser(guid, null);
                        isNew = true;
                    }
                    break;
                case "Facebook":
                    var snId = c.Str("snId");
                    if (string.IsNullOrEmpty(snId))
                        throw new ApiError(-1001, "a social login needs its snId");
                    user = world.FindBySnId(snId);
                    if (user == null)
                    {
                        user = world.NewUser(null, snId);
                        world.AddBonus(user, "FACEBOOK_CONNECT", World.FacebookRewardCoins);
                        isNew = true;
                    }
                    user.FirstName = c.Str("firstName") ?? user.FirstName;
                    user.LastName = c.Str("lastName") ?? user.LastName;
                    user.Email = c.Str("email") ?? user.Email;
                    if (c.Args.ContainsKey("friendsCount"))
                        user.FriendsCount = c.Int("friendsCount");
                    // The device's guest progress can be moved into the social account.
                    if (guest != null && guest.Experience > 0)
                        merge = new JsonObject
                        {
                            ["mergeLimitReached"] = user.MergesLeft == 0,
                            ["mergeAvailable"] = user.MergesLeft > 0,
                            ["experience"] = guest.Experience,
                            ["availableMerges"] = user.MergesLeft,
                            ["displayAvailableMerges"] = user.MergesLeft < World.MaxMerges,
                        };
                    break;
                default:
                    throw new ApiError(-1001, "unknown credentialType");
            }

            var returning = !isNew && Returning(user);
            user.LastLogin = World.Now;
            if (c.Args.ContainsKey("clientType"))
            {
                user.ClientType = c.Int("clientType");
                world.ClientTypesSeen.Add(user.ClientType);
            }
            var session = world.OpenSession(user, user.IsSocial ? null : guid);
            return new JsonObject
            {
                ["sessionInfo"] = new JsonObject
                {
                    ["userDbId"] = user.DbId, ["userSnId"] = user.SnId, ["sessionId"] = session.Id, ["payingUser"] = user.Paying
                },
                ["newUser"] = isNew,
                ["returningUser"] = returning,
                ["updateRequired"] = false,
                ["balance"] = user.Coins,
                ["welcomeBonus"] = isNew ? World.GuestStartCoins : 0,
                ["welcomeBonusSocial"] = isNew && user.IsSocial ? World.FacebookRewardCoins : 0,
                ["merge"] = merge,
            };
        }

        // Moves the device's guest progress into the social account logged in; the guest id is
        // freed, so the next guest login on the device starts a new player.
        private static JsonNode Merge(Call c)
        {
            var user = c.User;
            var guest = c.World.FindByGuid(c.Str("authenticationGuid"));
            if (!user.IsSocial || guest == null || guest.Experience <= 0)
                throw new ApiError(2006, "nothing to merge");
            if (user.MergesLeft == 0)
                throw new ApiError(2007, "merge limit reached");
            user.MergesLeft--;
            user.Experience += guest.Experience;
            user.Coins += guest.Coins;
            c.World.Users.Remove(guest.DbId);
            return new JsonObject { ["balance"] = user.Coins, ["experience"] = user.Experience };
        }

        private static JsonNode UpdateAuthProperties(Call c)
        {
            var user = c.User;
            user.FirstName = c.Str("firstName") ?? user.FirstName;
            user.LastName = c.Str("lastName") ?? user.LastName;
            user.Email = c.Str("email") ?? user.Email;
            if (c.Args.ContainsKey("friendsCount"))
                user.FriendsCount = c.Int("friendsCount");
            return null;
        }

        // The token would go out by mail; the stand-in keeps the last one per address
        // (GET /_stub/mail?email=...).
        private static JsonNode SendRequestForToken(Call c)
        {
            var email = c.Str("email");
            if (string.IsNullOrWhiteSpace(email) || !email.Contains('@'))
                throw new ApiError(-1001, "bad email");
            var token = new RestoreToken
            {
                Token = c.World.Random.Next(100000, 999999).ToString(), Email = email, User = c.User, Created = World.Now
            };
            c.World.RestoreTokens[token.Token] = token;
            c.World.Mailbox[email] = token.Token;
            return null;
        }

        // The restored account moves to this device's guest id; its old device loses it (-1104).
        private static JsonNode RestoreAccount(Call c)
        {
            var user = c.User;
            if (!c.World.RestoreTokens.TryGetValue(c.Str("token") ?? "", out var token))
                throw new ApiError(-57, "invalid token");
            if (token.Used)
                throw new ApiError(-56, "token was used");
            if (World.Now - token.Created > TimeSpan.FromHours(24))
                throw new ApiError(-54, "token expired");
            if (token.User == user)
                throw new ApiError(-58, "same device");
            token.Used = true;
            var guid = c.Str("authenticationGuid");
            foreach (var other in c.World.Users.Values.Where(u => u.Guid == guid && u != token.User))
                other.Guid = null;
            token.User.Guid = guid;
            return new JsonObject { ["restoredUserId"] = token.User.DbId };
        }
    }
}
