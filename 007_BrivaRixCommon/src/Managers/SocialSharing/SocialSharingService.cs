/*
 * Posts game achievements to the player's social-network wall and, for free-spin sharings, sends a
 * gift instead. A caller hands a sharing to TryShare, which stores it as the single pending item.
 * SendSharings starts an unawaited background run, but only when the session is authenticated
 * through the social network. That run takes and clears the pending item, waits on a one-slot
 * semaphore so posts run one at a time, picks a builder by the sharing's runtime type, and raises
 * ShareSucceeded afterwards. Most builders first ask the lobby service for a coupon whose token
 * goes into the shared link.
 */
namespace BrivaRix.Common.Managers.SocialSharing
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using BrivaRix.Common.Screens;
    using BrivaRix.Common.Stages.Lobby.Gift;

    using NLog;

    using Slots.Common;
    using Slots.Common.Authentication.Flow;
    using Slots.Common.Authentication.SocialNetwork;
    using Slots.Common.Config;
    using Slots.Common.DeviceInfo;
    using Slots.Common.Exceptions;
    using Slots.Common.Lobby;
    using Slots.Common.Lobby.Model.Gifts;

    /// <summary>
    /// The Social sharing manager.
    /// </summary>
    public class SocialSharingService : ISocialSharingService
    {
        #region Constants
        /// <summary>
        /// Composite format for the post's action JSON. Each doubled brace prints one literal brace
        /// and {0} takes the configured store URL, so a URL u gives {"link": "u","name": "Lantavex
        /// Casino in App Store"}.
        /// </summary>
        private const string ITUNES = "{{\"link\": \"{0}\",\"name\": \"Lantavex Casino in App Store\"}}";
        #endregion

        #region Static Fields
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        #endregion

        #region Fields
        private readonly GameSession _gameSession;
        private readonly ISocialService _socialService;
        private readonly UserSettings _userSettings;
        private readonly DynamicConfig _dynamicConfig;
        private readonly SendGiftController _sendGiftController;

        private LobbyService _lobbyService;

        /// <summary>
        /// Holds at most one pending sharing. A second TryShare before it is sent replaces the
        /// first, which is then never posted.
        /// </summary>
        private SharingBase _lastSharing;

        /// <summary>
        /// Shared by every link this instance builds, to draw the random pid value.
        /// </summary>
        private readonly Random _rnd = new Random();

        /// <summary>
        /// Initial count of one, so only one post is in flight at a time. Later runs wait until the
        /// finally block releases it.
        /// </summary>
        private readonly SemaphoreSlim _waitHandle = new SemaphoreSlim(1);
        #endregion

        #region Events
        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check. It fires only
        /// after a post completes without an exception, and never for FreeSpinsSharing.
        /// </summary>
        public event Action<SharingBase> ShareSucceeded = sharing => { };
        #endregion

        #region Constructors
        public SocialSharingService(
            GameSession gameSession,
            ISocialService socialService,
            LobbyService lobbyService,
            UserSettings userSettings,
            DynamicConfig dynamicConfig, 
            SendGiftController sendGiftController)
        {
            _gameSession = gameSession;

            _socialService = socialService;
            _lobbyService = lobbyService;
            _userSettings = userSettings;
            _dynamicConfig = dynamicConfig;
            _sendGiftController = sendGiftController;
        }
        #endregion

        #region Implementation of ISocialSharingService
        public bool SendSharings(IViewContext viewContext)
        {
            // Not logged in to the social network (a guest too) nothing is started, but a sharing
            // set by TryShare stays in _lastSharing. The next call made while logged in will post it.
            if (_gameSession.AuthenticationState != AuthenticationState.SocialNetwork)
            {
                return false;
            }

            // The run is started without being awaited. True only says that a run began while
            // logged in, not that anything was pending or that the post succeeded.
            ProcessInternalAsync(viewContext);
            return true;
        }

        public bool TryShare(SharingBase sharing, IViewContext viewContext)
        {
            Log.Info(String.Format("'{0}' added to sharing queue", sharing));
            _lastSharing = sharing;
            return SendSharings(viewContext);
        }
        #endregion

        #region Methods
        private async void ProcessInternalAsync(IViewContext viewContext)
        {
            // The pending item is taken and cleared before waiting on the semaphore, so each item
            // is posted by one run only. A call with nothing pending, or whose item an earlier run
            // already took, returns here without touching the semaphore.
            var sharing = _lastSharing;
            _lastSharing = null;
            if (sharing == null)
            {
                return;
            }

            await _waitHandle.WaitAsync();

            try
            {
                Log.Info(String.Format("Sharing '{0}'...", sharing));
                // Dispatch goes by runtime type in this order, so a sharing that derives from two
                // listed types is handled by the first match.
                if (sharing is DailyBonusSharing)
                {
                    await PostDailyBonusAsync((DailyBonusSharing)sharing);
                }
                else if (sharing is SuperBonusSharing)
                {
                    await PostSuperBonusAsync((SuperBonusSharing)sharing);
                }
                else if (sharing is LevelUpSharing)
                {
                    await PostLevelUpAsync((LevelUpSharing)sharing);
                }
                else if (sharing is FiveInRowSharing)
                {
                    await PostFiveInRowAsync((FiveInRowSharing)sharing);
                }
                else if (sharing is ScatterSharing)
                {
                    await PostScatterAsync((ScatterSharing)sharing);
                }
                else if (sharing is BonusGameSharing)
                {
                    await PostBonusGameAsync((BonusGameSharing)sharing);
                }
                else if (sharing is ContestWinSharing)
                {
                    await PostContestAsync((ContestWinSharing)sharing);
                }
                else if (sharing is FreeSpinsSharing)
                {
                    // Free spins are not posted to the wall. Instead a gift of ten free spins is
                    // sent through the gift dialog, which is why the view context is passed down.
                    await _sendGiftController.SendGiftWithDialog(CouponType._10FreeSpins, viewContext);
                }
                else
                {
                    // An unknown type lands in the general catch below, so it is logged and the
                    // semaphore is still released.
                    throw new NotSupportedException(String.Format("Sharing of type '{0}' is not supported", sharing.GetType().Name));
                }

                Log.Info(String.Format("Sharing '{0}' succeeded", sharing));
                OnShareSucceeded(sharing);
            }
            catch (AppException ex)
            {
                // A failed sharing is logged here. No event is raised for it.
                Log.ErrorException(String.Format("Sharing '{0}' failed", sharing), ex);
            }
            catch (Exception ex)
            {
                Log.ErrorException(String.Format("Sharing '{0}' failed", sharing), ex);
            }
            finally
            {
                // The semaphore is released for every outcome, so the next post can start.
                _waitHandle.Release();
            }
        }

        /// <summary>
        /// Free-spin gifts are logged as succeeded but are not reported to ShareSucceeded
        /// subscribers.
        /// </summary>
        private void OnShareSucceeded(SharingBase sharing)
        {
            if(sharing is FreeSpinsSharing)
                return;

            ShareSucceeded(sharing);
        }
        #endregion

        #region Internal Methods
        private async Task PostContestAsync(ContestWinSharing sharing)
        {
            // For example, with a FirstName of "Ann" and a GameName of "Gold", the text reads "Ann
            // is sharing the luck after winning Lantavex Contests in the Gold slot game".
            var description = String.Format(
                "{0} is sharing the luck after winning Lantavex Contests in the {1} slot game",
                _userSettings.SocialNetworkUserInfo.FirstName,
                sharing.GameName);

            // The contest image template is filled with the subgame id only.
            var imageUrlFormat = _dynamicConfig.Get<string>("social:image_machine_slot_url");
            var imageUrl = String.Format(imageUrlFormat, sharing.SubgameId);
            var action = String.Format(
                ITUNES,
                _dynamicConfig.Get<string>("social:itunes_url"));

            // Posting straight to the wall skips PostToWallAsync, so contest wins create no coupon
            // event, carry no coupon token in the link, and use their own title.
            await _socialService.PostToWall(new PostToWallParams
                {
                    Title = "Play Lantavex Casino",
                    PictureUrl = imageUrl,
                    LinkUrl = GenerateLinkForEventWithParams(sharing.Event, String.Empty, _userSettings.SocialNetworkUserInfo.Id),
                    Description = description,
                    Action = action
                });
        }

        private async Task PostScatterAsync(ScatterSharing sharing)
        {
            // The N specifier writes the coin count with group separators and two decimals under
            // the current culture, so 12500 becomes 12,500.00 in an English culture.
            var description = String.Format(
                "{0} is sharing the luck after winning {1:N} BrivaRix coins in the {2} slot game.",
                _userSettings.SocialNetworkUserInfo.FirstName,
                sharing.Coins,
                sharing.GameName);

            var imageUrlFormat = _dynamicConfig.Get<string>("social:image_machine_icon_url");
            
            // The icon template takes the subgame id and an image number one above IconId, so
            // IconId 0 selects image 1.
            var imageUrl = String.Format(imageUrlFormat, sharing.SubgameId, sharing.IconId + 1);
            await PostToWallAsync(sharing.Event, description, imageUrl);
        }

        private async Task PostBonusGameAsync(BonusGameSharing sharing)
        {
            var description = String.Format(
                "{0} is sharing the luck after winning {1:N} BrivaRix coins in the {2} slot game.",
                _userSettings.SocialNetworkUserInfo.FirstName,
                sharing.Coins,
                sharing.GameName);

            var imageUrlFormat = _dynamicConfig.Get<string>("social:image_minigame_url");
            // The mini-game image is keyed by GameId, not by SubgameId as the machine images are.
            var imageUrl = String.Format(imageUrlFormat, sharing.GameId);
            await PostToWallAsync(sharing.Event, description, imageUrl);
        }

        private async Task PostFiveInRowAsync(FiveInRowSharing sharing)
        {
            var description = String.Format(
                "{0} got 5 symbols on an active payline and got {1:N} BrivaRix coins. Awesome!", 
                _userSettings.SocialNetworkUserInfo.FirstName, 
                sharing.Coins);

            var imageUrlFormat = _dynamicConfig.Get<string>("social:image_machine_icon_url");
            // Same icon template and one-above numbering as scatter posts.
            var imageUrl = String.Format(imageUrlFormat, sharing.SubgameId, sharing.IconId + 1);
            await PostToWallAsync(sharing.Event, description, imageUrl);
        }

        private async Task PostLevelUpAsync(LevelUpSharing sharing)
        {
            var description = String.Format(
                "{0} also improved their chance to win a trip to Vegas with another Sweepstakes ticket! Come get your FREE ticket!", 
                _userSettings.SocialNetworkUserInfo.FirstName);
            var imageUrlFormat = _dynamicConfig.Get<string>("social:image_levelup_url");
            // The level number fills the template, so a level-up to 25 picks the image for level
            // 25.
            var imageUrl = String.Format(imageUrlFormat, sharing.Level);
            await PostToWallAsync(sharing.Event, description, imageUrl);
        }

        private async Task PostDailyBonusAsync(DailyBonusSharing sharing)
        {
            var description = String.Format("{0} is sharing the luck after getting a Bonus Wheel Daily Bonus win of {1} Coins on BrivaRix!", _userSettings.SocialNetworkUserInfo.FirstName, sharing.BonusAmount);
            // Daily and super bonus images are fixed URLs from config, with no placeholders
            // filled.
            var imageUrl = _dynamicConfig.Get<string>("social:image_dailybonus_url");
            await PostToWallAsync(sharing.Event, description, imageUrl);
        }

        private async Task PostSuperBonusAsync(SuperBonusSharing sharing)
        {
            var description = String.Format("{0} is sharing the luck after winning a Super Bonus of {1} Coins on BrivaRix!", _userSettings.SocialNetworkUserInfo.FirstName, sharing.BonusAmount);
            var imageUrl = _dynamicConfig.Get<string>("social:image_superbonus_url");
            await PostToWallAsync(sharing.Event, description, imageUrl);
        }

        private async Task PostToWallAsync(SharingEvent sharingEvent, string description, string imageUrl)
        {
            var action = String.Format(ITUNES, _dynamicConfig.Get<string>("social:itunes_url"));

            // A coupon event is registered for this sharing type first, and its couponTypeId is
            // then used to create the coupon whose token goes into the link. If either lobby call
            // throws, the post stops and the exception reaches the catch in ProcessInternalAsync,
            // so nothing is posted.
            var createEventCouponResponse = await _lobbyService.CreateCouponEventAsync(sharingEvent);

            var couponMessage = await _lobbyService.CreateCouponAsync(createEventCouponResponse.couponTypeId, true);

            var couponToken = couponMessage.coupon.couponToken;

            await _socialService.PostToWall(new PostToWallParams
                {
                    Title = "First five clickers get 1000 coins",
                    PictureUrl = imageUrl,
                    LinkUrl = GenerateLinkForEventWithParams(sharingEvent, string.Empty, _userSettings.SocialNetworkUserInfo.Id, couponToken),
                    Description = description,
                    Action = action
                });
        }
        #endregion

        #region Util Methods
        private string GenerateLinkForEventWithParams(SharingEvent eventType, string gameSubtypeId, string userSnId = null, string couponToken = null)
        {
            // The configured prefix is joined with no separator, so it must already end where a
            // query parameter can begin, such as with ? or &.
            var urlPrefix = _dynamicConfig.Get<string>("social:gifts_url");
            urlPrefix += "ch=fs&";
            // The event is written as its numeric enum value.
            urlPrefix += "et=" + (int)eventType + "&";

            // Callers here pass String.Empty, which is not null, so this branch writes gstid= with
            // an empty value. gstid=0 appears only for a null argument.
            if (gameSubtypeId != null)
            {
                urlPrefix += "gstid=" + gameSubtypeId + "&";
            }
            else
            {
                urlPrefix += "gstid=0&";
            }

            if (userSnId != null)
            {
                urlPrefix += "iid=" + userSnId + "&";
            }

            // Next excludes the upper bound, so pid falls between 1 and 99,999,999 and changes
            // from link to link.
            var publisherId = _rnd.Next(1, 100000000);
            urlPrefix += "pid=" + publisherId + "&";
            urlPrefix += "src=in&";
            urlPrefix += "crt=0&";

            // With a token T the link ends in coupon_token=T. Without one it ends in crt=0&, so
            // for a prefix P, event 3, user 42 and pid 7, a contest link reads
            // Pch=fs&et=3&gstid=&iid=42&pid=7&src=in&crt=0&.
            if (!string.IsNullOrEmpty(couponToken))
            {
                urlPrefix += "coupon_token=" + couponToken;
            }

            return urlPrefix;
        }
        #endregion
    }
}
