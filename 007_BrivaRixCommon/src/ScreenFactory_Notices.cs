/*
 * Builds this factory's ready-made notice popups and its bonus screens. Each popup method awaits
 * GetGenericPopup for a fresh GenericPopup and then fills it through chained WithTitle, WithText
 * and WithButtons calls. Each text line is its own array element, and every notice offers the
 * single button "OK". The two bonus getters run their setup work on a thread-pool thread through
 * Task.Run, so the calling thread is not blocked while a screen is prepared.
 */
using System;
using System.Threading.Tasks;
using BrivaRix.Common.Screens.DailyBonus;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.SuperBonus;

namespace BrivaRix.Common
{
    public partial class ScreenFactory : IDisposable, IScreenFactory
    {
        /// <summary>
        /// Every notice method below follows this pattern: it awaits the shared popup, then sets
        /// its title, body lines and buttons before returning it.
        /// </summary>
        public async Task<GenericPopup> GetTokenOnSameDevicePopup()
        {
            GenericPopup popup = await GetGenericPopup();
            return popup.WithTitle("")
                .WithText(new[] { "You can't use the token on this device.", "Tokens are only used to move your account", "details to another device." })
                .WithButtons(new[] { "OK" });
        }

        public async Task<GenericPopup> GetCopiedToClipboardPopup()
        {
            GenericPopup popup = await GetGenericPopup();
            return popup.WithTitle("")
                .WithText(new[] { "Successfully copied to clipboard" })
                .WithButtons(new[] { "OK" });
        }

        public async Task<GenericPopup> GetAccountRestoredPopup()
        {
            GenericPopup popup = await GetGenericPopup();
            return popup.WithTitle("")
                .WithText(new[] { "Your account details have been restored", "on this device!" })
                .WithButtons(new[] { "OK" });
        }

        public async Task<GenericPopup> GetFinishBonusGamePopup()
        {
            GenericPopup popup = await GetGenericPopup();
            return popup.WithTitle("")
                .WithText(new[] { "Finish Bonus Game", "to play MGAP!" })
                .WithButtons(new[] { "OK" });
        }

        public async Task<GenericPopup> GetAccountMovedPopup()
        {
            GenericPopup popup = await GetGenericPopup();
            return popup.WithText(new[] { "Your account details - including your balance ", "and level - were moved to a new device. ", "A new account will be created on this device." })
                .WithTitle("")
                .WithButtons(new[] { "OK" });
        }

        public async Task<GenericPopup> GetSessionExpiredPopup()
        {
            GenericPopup popup = await GetGenericPopup();
            return popup.WithTitle("SESSION EXPIRED")
                .WithText(new[] { "Your session has expired.", "To prevent errors, game will automatically relogin." })
                .WithButtons(new[] { "OK" });
        }

        public async Task<GenericPopup> GetNobodyToInvitePopup()
        {
            GenericPopup popup = await GetGenericPopup();
            return popup.WithText(new[] { "It seems you are with a great company.", "All your friends are already playing BrivaRix!" })
                .WithTitle("NOBODY TO INVITE")
                .WithButtons(new[] { "OK" });
        }

        public async Task<GenericPopup> GetCantSendGiftsPopup()
        {
            GenericPopup popup = await GetGenericPopup();
            return popup.WithText(new[] { "You already sent gifts to all your friends today", "Come back tomorrow to send some more." })
                .WithTitle("CAN'T SEND GIFTS")
                .WithButtons(new[] { "OK" });
        }

        public async Task<GenericPopup> GetCantRemoveGamePopup(string gameName)
        {
            GenericPopup popup = await GetGenericPopup();
            // The game name is formatted into the first body line, so a name such as "Solitaire"
            // gives "Solitaire can not be removed." A null name leaves the line starting with "
            // can".
            return popup.WithTitle("CAN NOT BE REMOVED!")
                .WithText(new[] { string.Format("{0} can not be removed.", gameName), "You can remove any other game", "by tapping and holding the icon." })
                .WithButtons(new[] { "OK" });
        }

        public async Task<DailyBonusScreen> GetDailyBonusScreen()
        {
            // PreInitDailyBonus runs to completion on a thread-pool thread before the field is
            // read. The result is whatever _dailyBonus holds once that call has finished, rather
            // than a new value returned by it.
            await Task.Run(new Action(PreInitDailyBonus));
            return _dailyBonus;
        }

        public async Task<ISuperBonusScreen> GetSuperBonusScreen()
        {
            // CreateSuperBonusScreen runs on a thread-pool thread, and its return value is passed
            // through unchanged as the screen.
            return await Task.Run(new Func<ISuperBonusScreen>(CreateSuperBonusScreen));
        }

        public async Task<GenericPopup> GetGenericPopup()
        {
            // All the notice methods above get their popup through this call, which hands the
            // CreateGenericPopup factory to Get along with two true flags.
            return await Get(new Func<GenericPopup>(CreateGenericPopup), true, true);
        }
    }
}
