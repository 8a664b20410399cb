/*
 * Builds the notice popups the factory shows around purchases, connectivity and device storage,
 * plus the app update prompts. Each private builder awaits a popup from GetGenericPopup and chains
 * WithTitle, WithText and WithButtons to fill in fixed wording, so they differ only in text and,
 * for the no-internet case, the button label. The two public update methods instead hand a creator
 * method for a dedicated popup type to the shared Get helper.
 */
#region

using System;
using System.Threading.Tasks;
using BrivaRix.Common.AppFeatures.AppUpdater.Api;
using BrivaRix.Common.Business.Screens.Popups;
using BrivaRix.Common.Logging;
using BrivaRix.Common.Purchasing;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using Plugin.Common;

#endregion

namespace BrivaRix.Common
{
    public partial class ScreenFactory : IDisposable, IScreenFactory
    {
        private async Task<GenericPopup> GetPaymentInitErrorPopup()
        {
            // WithText takes either a main sentence plus a follow-up line, as here, or a single
            // sentence, as in GetPaymentFailPopup.
            GenericPopup popup = (await GetGenericPopup()).WithTitle("")
                                                          .WithText("Payment is not possible on this device.", "Please update your Google Play version.")
                                                          .WithButtons("OK");

            return popup;
        }

        private async Task<GenericPopup> GetPaymentUpdatePopup()
        {
            GenericPopup popup = (await GetGenericPopup()).WithTitle("")
                                                          .WithText("Payment system is being upgraded", " and will be available soon.")
                                                          .WithButtons("OK");

            return popup;
        }

        private async Task<GenericPopup> GetPaymentFailPopup()
        {
            // Reports an unavailable offer, unlike GetPaymentFailedPopup, which reports a
            // transaction error and invites another attempt.
            GenericPopup popup = (await GetGenericPopup()).WithTitle("Aw, shucks!")
                                                          .WithText("This offer is not valid right now!")
                                                          .WithButtons("OK");

            return popup;
        }

        private async Task<GenericPopup> GetNoInternetPopup(bool canRetry)
        {
            // canRetry changes only the button label, true giving RETRY and false giving OK; title
            // and text stay the same and no retry action is attached here.
            GenericPopup popup = (await GetGenericPopup()).WithTitle("ERROR!")
                                                          .WithText("No Internet available.")
                                                          .WithButtons(canRetry ? "RETRY" : "OK");

            return popup;
        }

        private async Task<GenericPopup> GetPaymentProcessingPopup()
        {
            // Shown while a request is still pending; GetPaymentCompletedPopup carries the
            // finished-state wording.
            GenericPopup popup = (await GetGenericPopup()).WithTitle("")
                                                          .WithText("Your request is being processed. Please wait.")
                                                          .WithButtons("OK");

            return popup;
        }

        private async Task<GenericPopup> GetPaymentCompletedPopup()
        {
            GenericPopup popup = (await GetGenericPopup()).WithTitle("")
                                                          .WithText("Your transaction has completed.", "Enjoy your purchase.")
                                                          .WithButtons("OK");

            return popup;
        }

        private async Task<GenericPopup> GetPaymentSuccessfulPopup()
        {
            GenericPopup popup = (await GetGenericPopup()).WithTitle("Thanks!")
                                                          .WithText("Your transaction was successful.", "Good luck!")
                                                          .WithButtons("OK");

            return popup;
        }

        private async Task<GenericPopup> GetPaymentFailedPopup()
        {
            GenericPopup popup = (await GetGenericPopup()).WithTitle("Oops.")
                                                          .WithText("There was an error with your transaction.", "Please try again.")
                                                          .WithButtons("OK");

            return popup;
        }

        private async Task<GenericPopup> GetLowMemoryPopup()
        {
            GenericPopup popup = (await GetGenericPopup()).WithTitle("")
                                                          .WithText("Please free up some space on your device", "for a better gaming experience.")
                                                          .WithButtons("OK");

            return popup;
        }

        public async Task<AppSoftUpdatePopup> GetUpdatePopup(AppVersionCheckResult updateDetails)
        {
            // Gets the popup through Get with GetAppSoftUpdatePopup as its creator; both true
            // flags go to Get unchanged.
            AppSoftUpdatePopup popup = await Get<AppSoftUpdatePopup>(GetAppSoftUpdatePopup, true, true);

            return popup;
        }

        public async Task<AppForceUpdatePopup> GetForceUpdatePopup(AppVersionCheckResult updateDetails)
        {
            // Mirrors GetUpdatePopup for the forced variant, differing only in popup type and
            // creator method.
            AppForceUpdatePopup popup = await Get<AppForceUpdatePopup>(GetAppForceUpdatePopup, true, true);

            return popup;
        }
    }
}
