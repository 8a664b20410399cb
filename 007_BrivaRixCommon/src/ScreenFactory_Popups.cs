/*
 * Builds the game's popups and two of its screens, each through an async method that returns the
 * constructed object. Most methods pass a constructor lambda and two boolean flags to the shared
 * Get helper, so the constructor and its arguments run inside Get, not at the call site. The
 * lambdas read the factory's fields (resource manager, settings, services) when Get invokes them.
 * Message-only popups instead await GetGenericPopup and set the title, text lines and buttons
 * through chained With calls. The daily bonus screen does not use Get: it is built and loaded once
 * and kept in _dailyBonus.
 */
using NLog;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Helpers;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.AccountRestore;
using BrivaRix.Common.Screens.Popups.Contests;
using BrivaRix.Common.Screens.Popups.Friends;
using BrivaRix.Common.Screens.Popups.Gift;
using BrivaRix.Common.Screens.Popups.LevelUp;
using BrivaRix.Common.Screens.Popups.MysteryGift;
using BrivaRix.Common.Screens.Popups.SuperBonus;
using BrivaRix.Common.Screens.DailyBonus;
using BrivaRix.Common.Screens.MGAP;
using Slots.Common.Utils;
using System;
using System.Threading.Tasks;
using Evtero.Content;
using Slots.Common;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Cache;
using Slots.Common.Plugin;

namespace BrivaRix.Common
{
    public partial class ScreenFactory : IDisposable, IScreenFactory
    {
        public async Task<GenericPopup> MGAPDuringBonusGame()
        {
            // Each message popup awaits GetGenericPopup again and configures the instance it gets
            // back through the With chain. The method returns the result of the last call in the
            // chain, so each With call must hand back the popup.
            GenericPopup popup = await GetGenericPopup();
            return popup.WithTitle("")
                .WithText(new[] { "Finish Bonus Game", "to play MGAP!" })
                .WithButtons(new[] { "OK" });
        }

        public async Task<GenericPopup> AccountRestoredOnAnotherDevicePopup()
        {
            GenericPopup popup = await GetGenericPopup();
            // Text is given as an array of separate strings. This popup calls WithText before
            // WithTitle, while others call them in the reverse order; both orders compile because
            // each With call returns the popup type.
            return popup.WithText(new[] { "Your account details - including your balance ", "and level - were moved to a new device. ", "A new account will be created on this device." })
                .WithTitle("")
                .WithButtons(new[] { "OK" });
        }

        public async Task<GenericPopup> SessionExpiredPopup()
        {
            GenericPopup popup = await GetGenericPopup();
            return popup.WithTitle("SESSION EXPIRED")
                .WithText(new[] { "Your session has expired.", "To prevent errors, game will automatically relogin." })
                .WithButtons(new[] { "OK" });
        }

        public async Task<GenericPopup> AllFriendsAreInGamePopup()
        {
            GenericPopup popup = await GetGenericPopup();
            return popup.WithText(new[] { "It seems you are with a great company.", "All your friends are already playing BrivaRix!" })
                .WithTitle("NOBODY TO INVITE")
                .WithButtons(new[] { "OK" });
        }

        public async Task<GenericPopup> GiftsAreSentToAllFriendsPopup()
        {
            GenericPopup popup = await GetGenericPopup();
            return popup.WithText(new[] { "You already sent gifts to all your friends today", "Come back tomorrow to send some more." })
                .WithTitle("CAN'T SEND GIFTS")
                .WithButtons(new[] { "OK" });
        }

        public async Task<SettingsPopup> SettingsPopup()
        {
            // Get receives a lambda, not an instance, so the constructor and the
            // GetPopupContentManager call run only when Get invokes it. The settings popup also
            // receives this factory, along with the avatar loader and the clipboard manager.
            return await Get(() => new SettingsPopup(_resourceManager.GetPopupContentManager(), this, _userAvatarLoader, _clipboardManager), true, true);
        }

        public async Task<AccountRestorePopup> AccountRestorePopup()
        {
            // AccountRestorePopup and EnterCodePopup both receive the same
            // _virtualKeyboardController field as their second argument.
            return await Get(() => new AccountRestorePopup(_resourceManager.GetPopupContentManager(), _virtualKeyboardController), true, true);
        }

        public async Task<EnterCodePopup> EnterCodePopup()
        {
            return await Get(() => new EnterCodePopup(_resourceManager.GetPopupContentManager(), _virtualKeyboardController), true, true);
        }

        public async Task<TokenSentPopup> TokenSentPopup()
        {
            return await Get(() => new TokenSentPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<AboutPopup> AboutPopup()
        {
            // AboutPopup takes its content manager as the fourth argument, after settings, config
            // and browser, whereas the other popups take it first.
            return await Get(() => new AboutPopup(_userSettings, _config, _browser, _resourceManager.GetPopupContentManager(), _gameSession, _deviceInfo), true, true);
        }

        public async Task<CouponCollectionPopup> CouponCollectionPopup()
        {
            return await Get(() => new CouponCollectionPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<LogoutPopup> LogoutPopup()
        {
            return await Get(() => new LogoutPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<WelcomePopup> WelcomePopup()
        {
            // WelcomePopup is built with no constructor arguments and gets no content manager from
            // the resource manager.
            return await Get(() => new WelcomePopup(), true, true);
        }

        public async Task<BeSocialPopup> BeSocialPopup()
        {
            return await Get(() => new BeSocialPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<WhyPopup> WhyPopup()
        {
            return await Get(() => new WhyPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<InsufficientFundsPopup> InsufficientFundsPopup()
        {
            return await Get(() => new InsufficientFundsPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<OutOfCoinsPopup> OutOfCoinsPopup()
        {
            return await Get(() => new OutOfCoinsPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<ContestWelcomePopup> ContestWelcomePopup()
        {
            // The first Get flag is false here, while most neighbouring popups pass true. Get
            // receives the flags unchanged, so changing them affects only what Get does with this
            // popup.
            return await Get(()=> new ContestWelcomePopup(_resourceManager.GetPopupContentManager()), false, true);
        }

        public async Task<BuyCoinsPopup> BuyCoinsPopup()
        {
            // BuyCoinsPopup and PersonalOfferPopup take the same three arguments but differ in the
            // first Get flag.
            return await Get(() => new BuyCoinsPopup(_resourceManager.GetPopupContentManager(), _streamManager, _featuresChecker), true, true);
        }

        public async Task<PersonalOfferPopup> PersonalOfferPopup()
        {
            return await Get(() => new PersonalOfferPopup(_resourceManager.GetPopupContentManager(), _streamManager, _featuresChecker), false, true);
        }

        public async Task<PurchaseSuccessfullPopup> PurchaseSuccessfullPopup()
        {
            return await Get(() => new PurchaseSuccessfullPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<NewLevelUpPopup> NewLevelUpPopup()
        {
            // The level-up popup gets its assets from GetLevelUpContentManager instead of the
            // general popup content manager.
            return await Get(() => new NewLevelUpPopup(_resourceManager.GetLevelUpContentManager()), false, true);
        }

        public async Task<BonusRecoveryPopup> BonusRecoveryPopup(IContentManager contentManager)
        {
            return await Get(() => new BonusRecoveryPopup(_resourceManager.GetPopupContentManager()), false, true);
        }

        public async Task<BuyDoubleXpPopup> BuyDoubleXpPopup()
        {
            return await Get(() => new BuyDoubleXpPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<MysteryBoxNotification> MysteryBox()
        {
            // MysteryBox passes false for both flags, as CustomExtraWinPopup does. The win popups
            // further down pass true and then false.
            return await Get(() => new MysteryBoxNotification(), false, false);
        }

        public async Task<MysteryGiftPopup> GetMysteryGiftPopup()
        {
            return await Get(() => new MysteryGiftPopup(), false, true);
        }

        public async Task<BuyPayToReplayPopup> BuyPayToReplayPopup()
        {
            // The pay-to-replay popup has its own content manager from
            // GetPayToReplayPopupContentManager.
            return await Get(() => new BuyPayToReplayPopup(_resourceManager.GetPayToReplayPopupContentManager()), true, true);
        }

        public async Task<DoubleXpEndPopup> DoubleXpEndPopup()
        {
            return await Get(() => new DoubleXpEndPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<HelloAgainPopup> HelloAgainPopup()
        {
            return await Get(() => new HelloAgainPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<MachineDownloadingPopup> MachineDownloadingPopup()
        {
            return await Get(() => new MachineDownloadingPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<MachineDownloadPopup> MachineDownloadPopup()
        {
            return await Get(() => new MachineDownloadPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<MachineRemovePopup> MachineRemovePopup()
        {
            return await Get(() => new MachineRemovePopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<BuyMachinePopup> BuyMachinePopup(int gameSubTypeId)
        {
            // The lambda captures gameSubTypeId and forwards it to the constructor only when Get
            // runs the lambda.
            return await Get(() => new BuyMachinePopup(_resourceManager.GetPopupContentManager(), _gameIconFactory, gameSubTypeId), false, true);
        }

        public async Task<MachinePurchasedPopup> MachinePurchasedPopup()
        {
            return await Get(() => new MachinePurchasedPopup(_resourceManager.GetPopupContentManager(), _gameIconFactory), true, true);
        }

        public async Task<KeepFavoriteGamesPopup> KeepFavoriteGamesPopup()
        {
            // KeepFavoriteGamesPopup receives this factory as a constructor argument.
            return await Get(() => new KeepFavoriteGamesPopup(_resourceManager.GetPopupContentManager(), this), true, true);
        }

        public async Task<MachineManagementInfoPopup> MachineManagementInfoPopup()
        {
            return await Get(() => new MachineManagementInfoPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<SuperBonusInfoPopup> SuperBonusInfoPopup()
        {
            return await Get(() => new SuperBonusInfoPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<GenericPopup> CannotRemoveMachinePopup(string gameName)
        {
            GenericPopup popup = await GetGenericPopup();
            // string.Format puts gameName into the first text line; for example, "Lucky Seven"
            // gives "Lucky Seven can not be removed.". A null gameName formats as an empty string,
            // which leaves " can not be removed.".
            return popup.WithTitle("CAN NOT BE REMOVED!")
                .WithText(new[] { string.Format("{0} can not be removed.", gameName), "You can remove any other game", "by tapping and holding the icon." })
                .WithButtons(new[] { "OK" });
        }

        public async Task<NewMachineUnlockedPopup> NewGameUnlockedPopup()
        {
            return await Get(() => new NewMachineUnlockedPopup(_resourceManager.GetPopupContentManager(), _gameIconFactory), true, true);
        }

        public async Task<FriendsPickerPopup> FriendsPickerPopup()
        {
            // Both friends popups use GetFriendsContentManager, but only the picker also receives
            // this factory.
            return await Get(() => new FriendsPickerPopup(_resourceManager.GetFriendsContentManager(), this), false, true);
        }

        public async Task<GiftPopup> GiftPopup()
        {
            return await Get(() => new GiftPopup(_resourceManager.GetFriendsContentManager()), false, true);
        }

        public async Task<BigWinPopup> BigWinPopup()
        {
            // BigWin, MegaWin and FiveOfKind all construct with no arguments and pass true and
            // then false to Get.
            return await Get(() => new BigWinPopup(), true, false);
        }

        public async Task<MegaWinPopup> MegaWinPopup()
        {
            return await Get(() => new MegaWinPopup(), true, false);
        }

        public async Task<CustomExtraWinPopup> CustomExtraWinPopup(IContentManager contentManager, string path, string stateAnim)
        {
            // From here on, the slot-specific popups use the content manager supplied by the
            // caller instead of one from _resourceManager, so the caller chooses which assets
            // load. path and stateAnim are forwarded unchanged.
            return await Get(() => new CustomExtraWinPopup(contentManager, path, stateAnim), false, false);
        }

        public async Task<FiveOfKind> FiveOfKindePopup()
        {
            return await Get(() => new FiveOfKind(), true, false);
        }

        public async Task<Paytable> Paytable(IContentManager contentManager)
        {
            return await Get(() => new Paytable(contentManager), false, true);
        }

        public async Task<NKindeInRowPopup> NKindeInRowPopup(IContentManager contentManager)
        {
            return await Get(() => new NKindeInRowPopup(contentManager), false, true);
        }

        public async Task<StartReSpinPopup> StartReSpinsPopup(IContentManager contentManager)
        {
            return await Get(() => new StartReSpinPopup(contentManager), false, true);
        }

        public async Task<StartReSpinPopup> StartReSpinsPopup(IContentManager contentManager, string scene)
        {
            // The scene overloads forward a scene chosen by the caller to the constructor; the
            // single-argument overloads call the constructor that takes no scene.
            return await Get(() => new StartReSpinPopup(contentManager, scene), false, true);
        }

        public async Task<StartFreeSpinsPopup> StartFreeSpinsPopup(IContentManager contentManager)
        {
            return await Get(() => new StartFreeSpinsPopup(contentManager), false, true);
        }

        public async Task<StartFreeSpinsPopup> StartFreeSpinsPopup(IContentManager contentManager, string scene)
        {
            return await Get(() => new StartFreeSpinsPopup(contentManager, scene), false, true);
        }

        public async Task<EndFreeSpinsPopup> EndFreeSpinsPopup(IContentManager contentManager)
        {
            // This overload fixes the scene to the freespins scene object path, while the next one
            // takes the scene from the caller. IsSharingEnabled() is called inside the lambda, so
            // its value is read when Get runs the lambda, not when this method is entered.
            return await Get(() => new EndFreeSpinsPopup(contentManager, _socialService.IsSharingEnabled(), "slot/popups/freespins/scene.object"), false, true);
        }

        public async Task<EndFreeSpinsPopup> EndFreeSpinsPopup(IContentManager contentManager, string scene)
        {
            return await Get(() => new EndFreeSpinsPopup(contentManager, _socialService.IsSharingEnabled(), scene), false, true);
        }

        public async Task<EndScatterPopup> EndScatterPopup(IContentManager contentManager)
        {
            // EndScatterPopup reads the same sharing flag inside its lambda but takes no scene
            // argument.
            return await Get(() => new EndScatterPopup(contentManager, _socialService.IsSharingEnabled()), false, true);
        }

        public async Task<FreeDoubleXpPopup> FreeDoubleXpPopup()
        {
            // FreeDoubleXpPopup passes false as the first flag, whereas BuyDoubleXpPopup passes
            // true.
            return await Get(() => new FreeDoubleXpPopup(_resourceManager.GetPopupContentManager()), false, true);
        }

        public void PreInitDailyBonus()
        {
            // The null check means only the first call builds and loads the screen; later calls
            // leave the existing _dailyBonus untouched.
            if (_dailyBonus == null)
            {
                // The using block scopes the object returned by StopwatchHelper.Profile, with
                // Log.Info handed to it. The profiled span covers both the constructor and Load,
                // and it ends when the block exits, including on an exception.
                using(StopwatchHelper.Profile("Dailybonus preinit", Log.Info))
                {
                    // The screen is built directly here instead of through Get. It uses the common
                    // content manager, and the sharing flag is read once, at construction.
                    _dailyBonus = new DailyBonusScreen(_resourceManager.CommonContentManager, _userSettings, _featuresChecker, _socialService.IsSharingEnabled());
                    // Load runs synchronously inside the profiled block. _dailyBonus is assigned
                    // before Load runs, so if Load throws, the field stays set and later calls
                    // skip construction.
                    _dailyBonus.Load();
                }
            }
        }

        public virtual async Task<MGAPScreen> MGAPScreen()
        {
            // Because the method is virtual, a subclass can replace how the MGAP screen is built.
            // The base version goes through Get and uses the common content manager, as the daily
            // bonus screen does.
            return await Get(() => new MGAPScreen(_resourceManager.CommonContentManager, _userSettings, _featuresChecker), false, true);
        }
    }
}
