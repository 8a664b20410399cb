/*
 * Declares the kinds of application events, the combinable flags that describe what handling an
 * event produced, and the factory contract through which UI code obtains screens, panels and
 * popups. Most popups come back as Task results, so callers await them. Panels, the lobby, the
 * login screen, the server selector and the contest panel are returned synchronously. Several
 * slot-game popups take an IContentManager, and some also take a scene name. Lifecycle and cache
 * members (Initialize, Dispose, ClearPopupCache, and the preload and release calls) sit beside the
 * getters on the same interface.
 */
using System;
using System.Threading.Tasks;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Contests;
using BrivaRix.Common.Screens.DailyBonus;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Screens.MGAP;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.AccountRestore;
using BrivaRix.Common.Screens.Popups.Contests;
using BrivaRix.Common.Screens.Popups.FacebookReward;
using BrivaRix.Common.Screens.Popups.Friends;
using BrivaRix.Common.Screens.Popups.Gift;
using BrivaRix.Common.Screens.Popups.LevelUp;
using BrivaRix.Common.Screens.Popups.Merge;
using BrivaRix.Common.Screens.Popups.MysteryGift;
using BrivaRix.Common.Screens.Popups.ServerSelection;
using BrivaRix.Common.Screens.Popups.SuperBonus;
using BrivaRix.Common.Screens.Popups.TotalRewardSocial;
using BrivaRix.Common.Screens.SuperBonus;
using BrivaRix.Common.Screens.Tutorial;
using BrivaRix.Common.Utils;
using Slots.Common.Lobby.Model.Gifts;

namespace BrivaRix.Common
{
    /// <summary>
    /// Each member has an explicit number from 0 to 10, so reordering the members keeps their
    /// values, while renumbering them changes what any cast or persisted value means.
    /// </summary>
    public enum ApplicationEventType
    {
        Login = 0,
        BoughtCoins = 1,
        CollectedGradualBonus = 2,
        ClosePaymentPage = 3,
        RunOutOfMoney = 4,
        RunOutOfCoins = 5,
        AfterLevelUpPopup = 6,
        BeforeLevelUpPopup = 7,
        ReturnToLobbyFromSlots = 8,
        LobbyLoadedAndReady = 9,
        PurchaseSuccessful = 10
    }

    /// <summary>
    /// Each value is a distinct power of two, so results combine with bitwise OR and are tested
    /// with a mask. For example, a displayed offer plus a golden room request is 1 | 4 = 5, and
    /// None (0) means none of the three happened.
    /// </summary>
    [Flags]
    public enum EventResultFlags
    {
        None = 0,
        PerosonalOfferDisplayed = 1,
        AccountRestorationReminderDisplayed = 2,
        GoldenRoomRequested = 4
    }

    /// <summary>
    /// Every member is either a getter for a screen or popup, or a lifecycle call; the interface
    /// itself fixes no call order.
    /// </summary>
    public interface IScreenFactory
    {
        /// <summary>
        /// The daily bonus screen is produced asynchronously, unlike the panels and lobby below,
        /// which are returned directly.
        /// </summary>
        Task<DailyBonusScreen> DailyBonus();

        /// <summary>
        /// The top panel, bottom panel and lobby come back as interfaces, so callers depend only on
        /// those contracts.
        /// </summary>
        ITopPanel TopPanel();
        IBottomPanel BottomPanel();
        ILobbyScreen LobbyScreen();

        LoginScreen LoginScreen();

        Task<LogoutPopup> LogoutPopup();
        Task<GenericPopup> ExitPopup();

        Task<AppSoftUpdatePopup> AppSoftUpdatePopup();
        Task<AppForceUpdatePopup> AppForceUpdatePopup();

        /// <summary>
        /// Returns the current icon factory; UpdateGameIconFactory is a separate void call with no
        /// result.
        /// </summary>
        IGameIconFactory GetGameIconFactory();
        void UpdateGameIconFactory();

        Task<TutorialPopup> TutorialPopup();
        Task<TutorialInGamePopup> TutorialInGamePopup();

        Task<AccountRestorePopup> AccountRestorePopup();
        Task<EnterCodePopup> EnterCodePopup();
        Task<TokenSentPopup> TokenSentPopup();

        Task<GenericPopup> SessionExpiredPopup();
        /// <summary>
        /// canRetry defaults to true when the caller passes nothing.
        /// </summary>
        Task<GenericPopup> NoInternetConnectionPopup(bool canRetry = true);
        Task<GenericPopup> UpdateGooglePlayStorePopup();

        Task<ServicePopup> ServicePopup();

        /// <summary>
        /// Two similarly named members return different types: this one returns a GenericPopup,
        /// while the next returns the dedicated PurchaseSuccessfullPopup type.
        /// </summary>
        Task<GenericPopup> PurchaseSuccessfulPopup();
        Task<PurchaseSuccessfullPopup> PurchaseSuccessfullPopup();

        Task<GenericPopup> RestorationTokenWasAlreadyUsed();
        Task<GenericPopup> RestorationTokenSameDevice();
        Task<GenericPopup> RestorationTokenExpired();
        Task<GenericPopup> ClipboardSuccessPopup();
        Task<GenericPopup> PlayingAroundPopup();
        Task<GenericPopup> NotEnoughStoragePopup();
        Task<GenericPopup> MGAPDuringBonusGame();
        Task<GenericPopup> AccountRestoredOnAnotherDevicePopup();
        /// <summary>
        /// title defaults to an empty string when the caller supplies none.
        /// </summary>
        Task<GenericPopup> DeeplinkBonusErrorPopup(string message, string title = "");
        /// <summary>
        /// The amount is a long and the coupon kind comes from the gifts model, so both travel with
        /// the request.
        /// </summary>
        Task<GenericPopup> DeeplinkBonusPopup(long amount, CouponType couponType);
        Task<ReconnectPopup> SomethingWentWrong();
        Task<GenericPopup> OfferIsNotValidRightNow();
        Task<GenericPopup> PurchaseInProgressPopup();
        Task<GenericPopup> PurchaseFailedPopup();
        Task<GenericPopup> PPUpgradedPopup();
        Task<GenericPopup> PurchaseRestoredPopup();
        Task<MaintenanceModePopup> MaintenanceModePopup();

        /// <summary>
        /// Unlike most popups here, the server selector is returned synchronously rather than as a
        /// Task.
        /// </summary>
        ServerSelectorPopup ServerSelectorPopup();

        Task<GenericPopup> AccountSuccessfullyRestoredPopup();

        Task<InsufficientFundsPopup> InsufficientFundsPopup();
        Task<GenericPopup> UpdateIsRecommendedPopup();
        Task<GenericPopup> UpdateIsRequiredPopup();

        Task<GenericPopup> UpdateToPlay();

        Task<GenericPopup> GetGenericPopup();

        /// <summary>
        /// The generic constraint limits T to UniversalSimplePopup or its subclasses, and the
        /// result is awaited like the other popups.
        /// </summary>
        Task<T> GetSimplePopup<T>() where T : UniversalSimplePopup;

        Task<NewLevelUpPopup> NewLevelUpPopup();
        Task<NewMachineUnlockedPopup> NewGameUnlockedPopup();
        Task<DoubleXpEndPopup> DoubleXpEndPopup();
        /// <summary>
        /// Both this member and the next take the caller's IContentManager instead of relying on
        /// the factory alone.
        /// </summary>
        Task<BonusRecoveryPopup> BonusRecoveryPopup(IContentManager contentManager);
        Task<NKindeInRowPopup> NKindeInRowPopup(IContentManager contentManager);
        Task<FiveOfKind> FiveOfKindePopup();
        /// <summary>
        /// The merge popups are Task-typed properties rather than methods, so callers read them
        /// without parentheses and then await.
        /// </summary>
        Task<MergeNewUserPopup> MergeNewUserPopup { get; }
        Task<MergeOldUserPopup> MergeOldUserPopup { get; }
        Task<GenericPopup> MergeLimitReachedPopup();
        /// <summary>
        /// The contest panel is built synchronously, with the caller's event handler passed in at
        /// creation.
        /// </summary>
        ContestPanel ContestPanel(IContestPanelEventHandler eventHandler);
        Task<ContestWelcomePopup> ContestWelcomePopup();
        Task<ContestEnterPopup> ContestEnterPopup();
        Task<ContestEnterForSaUserPopup> ContestEnterForSaUserPopup();
        Task<ContestFinishedPopup> ContestFinishedPopup();
        Task<ContestFinishedWinPopup> ContestFinishedWinPopup();
        Task<FacebookRewardPopup> FacebookRewardPopup();
        Task<FriendsPopup> FriendsPopup();
        Task<FriendsPickerPopup> FriendsPickerPopup();
        Task<GiftFreeSpinsPopup> GiftFreeSpinsPopup();
        Task<GiftSocialPopup> GiftBeSocialPopup();
        Task<BeSocialPopup> BeSocialPopup();
        Task<MysteryGiftPopup> GetMysteryGiftPopup();
        Task<GiftPopup> GiftPopup();
        Task<GenericPopup> AllFriendsAreInGamePopup();
        Task<GenericPopup> GiftsAreSentToAllFriendsPopup();
        Task<MysteryBoxNotification> MysteryBox();
        Task<PersonalOfferPopup> PersonalOfferPopup();
        /// <summary>
        /// Like the merge popups, the rate prompt is a Task-typed property.
        /// </summary>
        Task<CallToRatePopup> CallToRatePopup { get; }
        Task<MegaWinPopup> MegaWinPopup();
        Task<BigWinPopup> BigWinPopup();
        /// <summary>
        /// The popup is parameterized by an integer game subtype id.
        /// </summary>
        Task<BuyMachinePopup> BuyMachinePopup(int gameSubTypeId);
        Task<MachinePurchasedPopup> MachinePurchasedPopup();
        Task<MachineDownloadPopup> MachineDownloadPopup();
        Task<MachineDownloadingPopup> MachineDownloadingPopup();
        Task<GenericPopup> DownloadOnMeteredConnection();
        Task<MachineManagementInfoPopup> MachineManagementInfoPopup();
        Task<MachineRemovePopup> MachineRemovePopup();
        /// <summary>
        /// The game name is passed in so the popup can refer to that game.
        /// </summary>
        Task<GenericPopup> CannotRemoveMachinePopup(string gameName);
        Task<KeepFavoriteGamesPopup> KeepFavoriteGamesPopup();
        Task<BuyPayToReplayPopup> BuyPayToReplayPopup();

        Task<WelcomePopup> WelcomePopup();
        Task<BuyCoinsPopup> BuyCoinsPopup();
        Task<BuyDoubleXpPopup> BuyDoubleXpPopup();
        Task<FreeDoubleXpPopup> FreeDoubleXpPopup();
        Task<TotalRewardPopup> TotalRewardPopup();
        Task<TotalRewardForNewUserWelcomePopup> TotalRewardForNewUserWelcomePopup();
        Task<TotalRewardForNewUserWelcomeWithBonusPopup> TotalRewardForNewUserWelcomeWithBonusPopup();
        Task<TotalRewardForExistingUserWelcomePopup> TotalRewardForExistingUserWelcomePopup();
        Task<TotalRewardForNewUserSecondSessionWelcomePopup> TotalRewardForNewUserSecondSessionWelcomePopup();
        Task<AboutPopup> AboutPopup();
        Task<SettingsPopup> SettingsPopup();
        Task<WhyPopup> WhyPopup();
        Task<HelloAgainPopup> HelloAgainPopup();
        Task<GoldenRoomUnlockedPopup> GoldenRoomUnlockedPopup();
        Task<CouponCollectionPopup> CouponCollectionPopup();
        Task<OutOfCoinsPopup> OutOfCoinsPopup();
        Task<SuperBonusInfoPopup> SuperBonusInfoPopup();

        /// <summary>
        /// These three are synchronous void calls for preparing and releasing screens, separate
        /// from the getters.
        /// </summary>
        void PreInitDailyBonus();

        void PreLoadLobbyScreen();

        void ReleaseDailyBonusScreen();
        /// <summary>
        /// Takes two doubles, the maximum win and the price named sbrPrice.
        /// </summary>
        Task<AreYouSurePopup> CreateAreYouSurePopup(double maxWin, double sbrPrice);
        Task<TryAgainPopup> CreateTryAgainPopup();
        Task<Paytable> Paytable(IContentManager contentManager);
        /// <summary>
        /// Initialize, Dispose and ClearPopupCache are the factory's lifecycle and cache controls.
        /// </summary>
        void Initialize();
        void Dispose();
        void ClearPopupCache();
        /// <summary>
        /// Each start or end popup has an overload that adds a scene name, except the scatter
        /// popup, which has only the content-manager form.
        /// </summary>
        Task<StartFreeSpinsPopup> StartFreeSpinsPopup(IContentManager contentManager);
        Task<StartFreeSpinsPopup> StartFreeSpinsPopup(IContentManager contentManager, string scene);
        Task<StartReSpinPopup> StartReSpinsPopup(IContentManager contentManager);
        Task<StartReSpinPopup> StartReSpinsPopup(IContentManager contentManager, string scene);
        Task<EndFreeSpinsPopup> EndFreeSpinsPopup(IContentManager contentManager);
        Task<EndFreeSpinsPopup> EndFreeSpinsPopup(IContentManager contentManager, string scene);
        Task<EndScatterPopup> EndScatterPopup(IContentManager contentManager);
        /// <summary>
        /// The super bonus screen is returned as an interface, unlike the concrete MGAP screen
        /// below.
        /// </summary>
        Task<ISuperBonusScreen> SuperBonus();
        Task<MGAPScreen> MGAPScreen();

        void LoadPanels();
    }
}
