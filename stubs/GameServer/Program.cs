// Game server stand-in: a plain HTTP program on this machine that plays the game's servers (the program reaches it through HTTP_PROXY).
//
// It answers a request for any host by its path, keeps its players, sessions, coins, levels,
// bonuses, coupons, contests and machines in memory (World.cs) and computes every answer from the
// request and its own rules. Start: `GameServer [PORT]` (or GAMESERVER_PORT; default 8085), then
// run the program with HTTP_PROXY=http://127.0.0.1:PORT. GAMESERVER_MIN_VERSION sets the lowest
// client version let in; GAMESERVER_DISABLED_FEATURES lists feature ids the feature checker
// leaves off (comma-separated); GAMESERVER_PLAYERS names a Facebook user file (stubs/Facebook's
// form) whose friends, who use the app, are players here from the start.
//
// ============================== The RPC wire protocol ==============================
// The client's RequestManager and DtoFormatter follow this; nothing else fixes it.
//
// Transport: JSON in UTF-8, as ServiceStack.Text writes and reads it, POSTed to the config's
// base_path + one of its RPC paths. Each path hosts some services:
//   server_path         /ClientApi/messagebroker/amf       UserService, GameService
//   lobby_server_path   /casino-server/messagebroker/amf   LobbyService, BonusService, ContestService
//   coupon_server_path  /CouponServer/messagebroker/amf    CouponService
//
// Request: one POST carries a batch of calls to one path, in the order the client queued them:
//   {"calls":[{"id":1,"service":"LobbyService","method":"getUserInfo","session":"<sessionId>","args":{...}}, ...]}
//   id       the client's number for the call, echoed in its answer;
//   session  the sessionId that login gave (left out for UserService.preLogin and login);
//   args     named arguments (left out when there are none): strings, numbers, booleans, arrays.
//
// Response (HTTP 200, JSON): one answer per call, in the same order:
//   {"answers":[{"id":1,"result":<value or null>}, {"id":2,"error":{"code":-1102,"message":"..."}}]}
//   Calls run in order, each on its own: a failing call leaves the others alone, and a later call
//   sees what an earlier one did. A body that is not a batch gets HTTP 400. The client takes a
//   failed connection, another status or an unreadable body as no response.
//
// Results are objects with the lowerCamelCase fields of the client's Slots.Common.Lobby.Model
// types (named below by their class, relative to that namespace). A field that may hold one of
// several classes (Bonus.bonusInfo, PaymentPage.currencyInfos, UserInfo.features) gets an object
// that starts with ServiceStack's "__type": "Slots.Common.Lobby.Model.<class>, BrivaRix.Common".
// Enums go as their names. Times are whole seconds from now, except XPMultiplier.timeToEnd and a contest's ttf and duration (ms).
// Levels count from 1.
//
// Error codes:
//   -1000  the server is in maintenance (every call while its switch is on)
//   -1001  no such service or method at this path, or a missing or bad argument
//   -1101  the session was replaced: the same player logged in again
//   -1102  the session is unknown or ended (logged out, idle for two hours)
//   -1104  the account was restored on another device; this device's guest id no longer owns it
//   -54 / -56 / -57 / -58  restoreAccount: the token expired, was used, is unknown, is the player's own
//   1001 unknown coupon (or not addressed to the player, or not collected before gaining),
//   1002 coupon expired or removed, 1003 coupon taken by its maximum number of players,
//   1007 coupon already collected (or gained) by the player, 1009 the player's daily coupon limit
//   2001 no such bonus, 2002 bonus not ready yet, 2003 nothing to do (super bonus due / none to
//   spin / no mystery gift), 2004 daily bonus already collected, 2005 no such mini-game owed,
//   2006 nothing to merge, 2007 merge limit reached, 2008 machine already open
//   10003 no such contest
//
// Methods (args) -> result:
//   UserService.preLogin(authenticationGuid, clientVersion) -> {facebookRewardCoins, returningUser, updateRequired}
//   UserService.login(credentialType: "Guest"|"Facebook", authenticationGuid, clientVersion, clientType,
//       [snId, firstName, lastName, email, friendsCount]) -> {sessionInfo{userDbId, userSnId, sessionId,
//       payingUser}, newUser, returningUser, updateRequired, balance, welcomeBonus, welcomeBonusSocial,
//       merge: null | {mergeAvailable, mergeLimitReached, experience, availableMerges, displayAvailableMerges}};
//       with updateRequired true nothing else is set. A guest is found by its guid, a social player by
//       snId; a new one starts with 50,000 coins (its welcomeBonus), a new social player also holds a
//       FACEBOOK_CONNECT bonus (its welcomeBonusSocial). A new session ends the older ones.
//   UserService.merge(authenticationGuid) -> {balance, experience}   UserService.logout() -> null
//   UserService.updateAuthProperties([firstName, lastName, email, friendsCount]) -> null
//   UserService.sendRequestForToken(email) -> null   UserService.restoreAccount(token, authenticationGuid) -> {restoredUserId}
//   UserService.sendNotificationEnabled(enabled, deviceToken, supplierToken) -> null
//   LobbyService.getUserInfo() -> UserInfo.GetUserInfoResponse     LobbyService.getGamesInfo() -> Games.GetGamesInfoResponse
//   LobbyService.getDailyBonusInfo(type) -> Bonus.DailyBonusInfoResponse
//   LobbyService.collectDailyBonus(type, friendsCount) -> Bonus.CollectDailyBonusResponse (friendsCount -1 collects;
//       0 or more only records the friends and reckons the shares)      LobbyService.sendDailyBonusCheat() -> null
//   LobbyService.getGradualBonusInfo() -> Bonus.GradualBonusInfoResponse
//   LobbyService.collectGradualBonus() -> Bonus.CollectGradualBonusResponse
//   LobbyService.getMgapStatus() -> Bonus.MGAP.MgapStatusResponse  LobbyService.collectMgap(transactionId) -> Messages.CollectMGapMessage
//   LobbyService.getInAppMessages() -> InApp.MessageResponse       LobbyService.getHighScores(snIds) -> UserInfo.HighScore[]
//   LobbyService.getCurrencyCosts(clientType) -> Payments.PaymentPage (CoinsCurrencyInfo)
//   LobbyService.getXPMultiplierCost(clientType) -> Payments.XPMultiplierCurrencyInfo
//   LobbyService.getUnlockMachineCost(clientType, gameSubTypeId) -> Payments.UnlockMachineCurrencyInfo
//   LobbyService.getPayToReplayCost(clientType) -> Payments.PayToReplayCurrencyInfo
//   LobbyService.getSBRCost() -> Payments.PaymentPage (CurrencyInfoBase)   LobbyService.rateApp(action) -> null
//   LobbyService.startPayment(productType, productId, transactionSource, paymentType, clientType) -> the
//       payment's transaction id (PaymentMethods.cs)
//   LobbyService.getPersonalOffers() -> PersonalOffers.PersonalOffersResponse
//   LobbyService.activatePersonalOffer(offerId) -> PersonalOffers.PersonalOffersResponse
//   LobbyService.purchasePersonalOffer(offerId) -> the offer's transaction id, or -1 (OfferMethods.cs)
//   BonusService.getUserBonuses() -> Bonus.UserBonusesResponse
//   BonusService.collectUserBonus(bonusId, bonusType) -> Bonus.CollectBonusResponse
//   BonusService.getMysteryGiftLevel() -> int   BonusService.createMysteryGiftBonus() -> Bonus.CreateBonusResponse
//   BonusService.getSuperBonusInfo() -> Bonus.SuperBonusInfoResponse
//   BonusService.getBonusRecoveryInfo() -> Bonus.Info.SuperBonusRecoveryResponse
//   BonusService.spinSuperBonus() / respinSuperBonus() -> Bonus.Info.SpinSuperBonusResponse
//   CouponService.getCoupons() -> Gifts.Coupon[]   CouponService.collectCoupon(couponToken) -> null
//   CouponService.gainCoupon(couponToken) -> Gifts.CouponMessage
//   CouponService.createCoupon(couponTypeId, forEvent) -> Gifts.CouponMessage
//   CouponService.createCouponEvent(sharingEvent) -> Gifts.CreateCouponEventResponse
//   CouponService.sendCoupon(couponToken, receiverIds) -> null     CouponService.getTodayRecievers() -> string[]
//   ContestService.getContestSettings() -> Contests.Response.ContestsSettingsResponse
//   ContestService.getContests(level, gameTypeId) -> Contests.Response.ContestUserListDto[] (game type 1, the slots, has them)
//   ContestService.getContestInfo(gameSubTypeId, contestInstanceId, level) -> Contests.Response.ContestInfoResponseDto
//   ContestService.getWinnings() -> Contests.Response.WinningHistoryItemDto[]
//   A win (a spin's, a bonus game's total) on a machine of a running contest is its points there; a score that
//   reached the threshold is ranked; an ended contest pays its top three into their balance (ContestMethods.cs).
//   GameService.startGame(gameSubTypeId) -> {balance, bets, bet, reels ([row][reel], the rows that show),
//       viewReels ([reel][row], with the row after them), bonus: null | {miniGameId, bet, round, totalWin},
//       series: null | a spin's result (below) of the free spins or re-spins held, which go on}: the spins of the gifts
//       collected (User.FreeSpins) begin a series on a machine outside the golden room that holds none.
//   GameService.spin(gameSubTypeId, bet) -> {viewReels, winLines: [{lineIndex (from 1; 0 the scatter's pay), iconsIndexes
//       (row * reels + reel), winAmount}], winAmount, bet (taken: 0 in a series), balance, experience, experienceMultiplier
//       (the bet counts as experience that many times: 2 while the player's double XP runs, else 1), level, winType:
//       null|BigWin|MegaWin|FivekWin (a line of five, or the config's kindInRow, of a kind in a row), levelRewards:
//       null | {rewardCointAmount}, rateStatus: None|Available (a level reached)|SpecialWinRateUs (a big or mega win;
//       Request on a plugin machine) until the player agreed or refused to rate the app (rateApp), isBonus, miniGameId,
//       isScatter, scatterType: null|FREE_SPINS|PAYING, currentFreeSpins, totalFreeSpins, freeSpinsAmount, giftFreeSpins, isNextSpinWillBeGift,
//       freeSpins: {isBegin, isGift, count}, reSpinCount}: a series held plays first, free, at its bet (re-spins, then free
//       spins, then a gift's; currentFreeSpins and reSpinCount are those left after the spin, totalFreeSpins those given,
//       freeSpinsAmount their win so far); else the bet is taken and a level reached pays its reward. The machine's
//       lines and scatter pay; a paid spin's symbols may win, as its config's features say (Feature.cs), the bonus game
//       (played, pickBonus, before the next spin), else free spins (isScatter, FREE_SPINS), else re-spins.
//   GameService.pickBonus(gameSubTypeId) -> {round, win, totalWin, finished, balance}: the last round pays the total.
//   A machine plays from its package's slot/config.json (MachinePackages.cs); 2009 not enough coins, 2010 no such
//   machine or locked, 2011 a bonus game is owed.
//
// ============================== Plain HTTP ==============================
//   POST /ClientApi/usersegm/get_available_features.do (form: wanted_features, client_type_id, cmd,
//        user_id, user_sn_id, client_version, session_id) -> {"resultCode":0,"result":[{"featureId":N,"developerMode":false}]}:
//        the wanted features the server has on; resultCode -1102 and no result for a dead session.
//   GET  .../mobile_maintenance.php -> {"maintenance":true|false}
//   GET  .../GlobalClientSettings.json -> {"IsPerionEnabled":false}
//   GET  .../getAssetsBatchURL.php?device=&screen_resolution=WxH&resource_type=&lang= -> {"packages":[{gameSubTypeId,
//        name, url, version (when its folder last changed, Unix seconds), size}]}: for resource_type "machines"
//        every machine listed, else none.
//   GET  /telrania/mobile_assets/machines/<gameSubTypeId>.zip -> the machine's package (its folder under Machines/,
//        or its kind's machine's, 45's for a plugin, 38's for a reels slot, its config naming the machine,
//        with keys of its own for some: MachinePackages.cs).
//   Every answer closes its connection (Connection: close).
//   GET  .../featured_icons/<gameSubTypeId>.png and the image urls in the answers -> a blank PNG (404 for no machine)
//   GET  .../<snId>/picture (Facebook's graph: a player's picture) -> a blank PNG
//   POST /casino-server/payment/callbacks/<store> (JSON: sessionId, productId, purchaseToken) ->
//        {"valid":true,"balance":N} or {"valid":false,"error":"..."}: a purchase token pays once.
//        A form (signed_data, signature, transaction_id) pays the same for its transaction's player
//        (PaymentMethods.cs).
//   POST /logs/collect (multipart form: description, log{file}_{part}) -> a text naming the log files and bytes
//        received (LogCollector.cs).
//   Switches for tests and development: POST /_stub/maintenance?on=true|false; GET /_stub/mail?email=...
//        -> the last account-restore token sent to that address.
//   GET  /_stub/products -> [{productId, cost}]: what it sells in the store, at its prices, as the store
//        stand-in (stubs/PlayBilling) is to list them, as Play lists the products an app's developer gave it.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Web;

namespace GameServer
{
    public static class Program
    {
        private static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");
        private const string ImagePath = "/telrania/cc_fb_en/b_assets/mobile/";
        private static readonly object Lock = new object();
        private static bool Verbose;

        public static string ImageUrl(string host, string name) => "http://" + host + ImagePath + name;

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAMESERVER_PORT") ?? "8085";
            var world = new World();
            if (Version.TryParse(Environment.GetEnvironmentVariable("GAMESERVER_MIN_VERSION"), out var min))
                world.MinClientVersion = min;
            foreach (var id in (Environment.GetEnvironmentVariable("GAMESERVER_DISABLED_FEATURES") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
                world.DisabledFeatures.Add(int.Parse(id));
            var players = Environment.GetEnvironmentVariable("GAMESERVER_PLAYERS");
            if (!string.IsNullOrEmpty(players))
                foreach (var friend in JsonNode.Parse(File.ReadAllText(players))["friends"]?.AsArray() ?? new JsonArray())
                {
                    var name = (friend["name"]?.ToString() ?? "").Split(' ', 2);
                    var player = world.NewUser(null, friend["id"].ToString());
                    player.FirstName = name[0];
                    player.LastName = name.Length > 1 ? name[1] : null;
                }
            Verbose = true;
            Start(world, port);
            Console.WriteLine($"game server stand-in listening on port {port}");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Starts answering on the port, for any host, on a background thread.
        /// </summary>
        public static void Start(World world, string port)
        {
            lock (Lock)
            {
                if (Rpc.Methods.Count == 0)
                {
                    UserMethods.Register();
                    LobbyMethods.Register();
                    BonusMethods.Register();
                    CouponMethods.Register();
                    ContestMethods.Register();
                    PaymentMethods.Register();
                    GameMethods.Register();
                    OfferMethods.Register();
                }
            }
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://*:{port}/");
            listener.Start();
            new System.Threading.Thread(() =>
            {
                while (true)
                {
                    var context = listener.GetContext();
                    System.Threading.Tasks.Task.Run(() => Serve(world, context));
                }
            }) { IsBackground = true }.Start();
        }

        private static void Serve(World world, HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath;
            string body;
            using (var reader = new StreamReader(request.InputStream, path == LogCollector.Path ? Encoding.Latin1 : Encoding.UTF8))
                body = reader.ReadToEnd();
            int status = 200;
            string type = "application/json";
            byte[] answer;
            try
            {
                lock (Lock)
                    answer = Route(world, request, path, body, ref status, ref type);
            }
            catch (Exception e) when (e is FormatException || e is System.Text.Json.JsonException || e is InvalidOperationException)
            {
                status = 400;
                answer = Encoding.UTF8.GetBytes(e.Message);
            }
            catch (Exception e)
            {
                status = 500;
                answer = Encoding.UTF8.GetBytes(e.ToString());
            }
            if (Verbose)
                Console.WriteLine($"{request.HttpMethod} {request.Url} -> {status}");
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            // Each answer closes its connection (Connection: close). HttpListener resets a kept-alive
            // connection idle for 15 s, while .NET's pool keeps one for a minute: a request sent on it
            // as the reset came failed with "Connection reset by peer".
            context.Response.KeepAlive = false;
            context.Response.OutputStream.Write(answer);
            context.Response.Close();
        }

        private static byte[] Json(JsonNode node) => Encoding.UTF8.GetBytes(node.ToJsonString());

        private static byte[] Route(World world, HttpListenerRequest request, string path, string body, ref int status, ref string type)
        {
            var host = request.Url.Authority;
            if (request.HttpMethod == "POST" && Rpc.PathServices.ContainsKey(path))
                return Json(Rpc.Answer(world, path, JsonNode.Parse(body) as JsonObject ?? throw new FormatException("not a batch"), host));
            if (path == "/ClientApi/usersegm/get_available_features.do")
                return Json(Features(world, HttpUtility.ParseQueryString(body)));
            if (path.EndsWith("/mobile_maintenance.php"))
                return Json(new JsonObject { ["maintenance"] = world.Maintenance });
            if (path.EndsWith("/GlobalClientSettings.json"))
                return Json(new JsonObject { ["IsPerionEnabled"] = false });
            if (path.StartsWith("/casino-server/payment/callbacks/") && !body.TrimStart().StartsWith("{"))
                body = PaymentMethods.ToPurchase(world, body);
            if (path.StartsWith("/casino-server/payment/callbacks/"))
                return Json(Payment(world, JsonNode.Parse(body) as JsonObject ?? throw new FormatException("not a purchase")));
            if (path.EndsWith("/picture") || path.EndsWith(".png") && (path.StartsWith(ImagePath) ||
                path.Contains("/featured_icons/") && int.TryParse(Path.GetFileNameWithoutExtension(path), out var id) && world.Machine(id) != null))
            {
                type = "image/png";
                return BlankPng;
            }
            if (MachinePackages.Serves(path))
                return MachinePackages.Answer(request, path, ref status, ref type);
            if (request.HttpMethod == "POST" && path == LogCollector.Path)
            {
                type = "text/plain";
                return Encoding.UTF8.GetBytes(LogCollector.Answer(request.ContentType, body));
            }
            if (path == "/_stub/maintenance")
            {
                world.Maintenance = request.QueryString["on"] == "true";
                return Json(new JsonObject { ["maintenance"] = world.Maintenance });
            }
            if (path == "/_stub/products")
                return Json(J.Arr(LobbyMethods.Products(world).Concat(OfferMethods.Products())
                    .Select(p => new JsonObject { ["productId"] = p.ProductId, ["cost"] = p.Cost })));
            if (path == "/_stub/mail")
                return Json(new JsonObject { ["token"] = world.Mailbox.TryGetValue(request.QueryString["email"] ?? "", out var token) ? token : null });
            status = 404;
            type = "text/plain";
            return Encoding.UTF8.GetBytes("no such page: " + path);
        }

        private static JsonNode Features(World world, System.Collections.Specialized.NameValueCollection form)
        {
            try
            {
                var user = world.UserOf(form["session_id"]);
                if (user.DbId.ToString() != form["user_id"])
                    throw new ApiError(-1102, "session of another player");
            }
            catch (ApiError e)
            {
                return new JsonObject { ["resultCode"] = e.Code, ["result"] = null };
            }
            var wanted = (form["wanted_features"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse);
            return new JsonObject
            {
                ["resultCode"] = 0,
                ["result"] = J.Arr(wanted.Where(f => !world.DisabledFeatures.Contains(f))
                    .Select(f => new JsonObject { ["featureId"] = f, ["developerMode"] = false })),
            };
        }

        // A store purchase pays once per purchase token: coins packs add their coins and owe a
        // mini-game, a personal offer pays as OfferMethods says, the others start what they sell.
        private static JsonNode Payment(World world, JsonObject purchase)
        {
            User user;
            try { user = world.UserOf(purchase["sessionId"]?.ToString()); }
            catch (ApiError e) { return new JsonObject { ["valid"] = false, ["error"] = e.Message }; }
            var product = purchase["productId"]?.ToString() ?? "";
            var token = purchase["purchaseToken"]?.ToString();
            if (string.IsNullOrEmpty(token) || !world.UsedPurchaseTokens.Add(token))
                return new JsonObject { ["valid"] = false, ["error"] = "purchase token missing or used" };
            if (product.StartsWith("coins_") && int.TryParse(product.Substring(6), out var pack) && pack >= 1 && pack <= 6)
            {
                user.Coins += LobbyMethods.CoinPackQuantity(user, pack - 1);
                user.MgapOwed.Add(world.NewTransaction());
            }
            else if (product == "xp_multiplier")
                user.XpMultiplierEnd = (user.XpMultiplierEnd > World.Now ? user.XpMultiplierEnd : World.Now).AddMinutes(LobbyMethods.XpMultiplierMinutes);
            else if (product.StartsWith("unlock_") && int.TryParse(product.Substring(7), out var machine) && world.Machine(machine) != null)
                user.BoughtMachines.Add(machine);
            else if (product == "sbr_respin")
                user.RespinBought = true;
            else if (product != "pay_to_replay" && !OfferMethods.Pay(world, user, product))
            {
                world.UsedPurchaseTokens.Remove(token);
                return new JsonObject { ["valid"] = false, ["error"] = "unknown product " + product };
            }
            user.Paying = true;
            return new JsonObject { ["valid"] = true, ["balance"] = user.Coins };
        }
    }
}
