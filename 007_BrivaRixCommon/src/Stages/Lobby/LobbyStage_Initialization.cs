/*
 * Declares LobbyStage as a game stage over LobbyStageParams that listens for download,
 * purchase-restore and collect events. It also holds lobby helpers. One helper builds a diagnostic
 * AnalyticException naming the null dependencies, and another sends the rate-us action in the
 * background. A third chains preloading into personal-offer fetching, and others set up the
 * featured machine or build in-app message popups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics.Drawables;
using BrivaRix.Common.Exceptions;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.Gifts;
using BrivaRix.Common.Managers.Payments;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.Lobby.InApp;
using BrivaRix.Common.Stages.Panels;
using BrivaRix.Common.Stages.Plugin;
using Evtero;
using NLog;
using Plugin.Common;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Cache;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Lobby.Model.InApp;
using Slots.Common.Payments;
using Slots.Common.Utils;
using ServiceStack.Text;
using Android.Content;
using System.Collections;
using System.Collections.Concurrent;

namespace BrivaRix.Common.Stages.Lobby
{
    public partial class LobbyStage : GameStageBase<LobbyStageParams>, IListener<MachineDownloadStartEvent>, IListener<MachineDownloadProgressEvent>,
        IListener<MachineDownloadFinishEvent>, IListener<MachineDownloadShowIconEvent>, IListener<MachineDownloadHideIconEvent>, IListener<PurchaseRestoredEvent>, IListener<CollectMGAPEvent>, IListener<CollectSBRRespinEvent>
    {
        /// <summary>
        /// Class-level NLog logger; the event handlers and the nested TopPanelController also write
        /// to it.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        


        /// <summary>
        /// Never returns normally: it appends a marker for every null dependency, with no
        /// separators, and then throws an AnalyticException wrapping e. For example, if only
        /// Parameters and _gameSession are null, the message is "LobbyStage OnRun() Parameters ==
        /// null_gameSession == null". The SessionInfo and UserInfo checks are skipped because their
        /// owners are null.
        /// </summary>
        private void ThrowAnalyticsException(Exception e)
        {
            string stringException = "LobbyStage OnRun() ";
            if (Parameters == null)
                stringException += "Parameters == null";
            if (_userSettings == null)
                stringException += "_userSettings == null";
            if (_eventAggregator == null)
                stringException += "_eventAggregator == null";
            if (_bottomPanelController == null)
                stringException += "_bottomPanelController == null";
            if (_giftManager == null)
                stringException += "_giftManager == null";
            if (_totalRewardController == null)
                stringException += "_totalRewardController == null";
            // UserInfo is inspected only when the session exists, and the SessionInfo check is
            // guarded separately so neither one dereferences a null session.
            if (_gameSession == null)
                stringException += "_gameSession == null";
            else if (_gameSession.UserInfo == null)
                stringException += "_gameSession.UserInfo == null";
            if (_gameSession != null && _gameSession.SessionInfo == null)
                stringException += "_gameSession.SessionInfo == null";
            if (Screen == null)
                stringException += "Screen == null";
            if (_tutorialManager == null)
                stringException += "_tutorialManager == null";
            // The inner userInfo is checked only when Parameters and Parameters.UserInfo are both
            // non-null, because of the else-if chain.
            if (Parameters != null && Parameters.UserInfo == null)
                stringException += "Parameters.UserInfo == null";
            else if (Parameters != null && Parameters.UserInfo.userInfo == null)
                stringException += "Parameters.UserInfo.userInfo == null";
            if (_socialNetworkRewardController == null)
                stringException += "_socialNetworkRewardController == null";
            if (_lobbyBonusController == null)
                stringException += "_lobbyBonusController == null";
            if (_contestsController == null)
                stringException += "_contestsController == null";
            if (_contestsController == null)
                stringException += "_contestsController == null";
            if (_socialSharingService == null)
                stringException += "_socialSharingService == null";
            throw new AnalyticException(stringException, e);
        }

         /// <summary>
         /// Fire-and-forget: a failure in RateAppAsync is logged with its message and swallowed, so
         /// the caller never learns whether the rating was sent.
         /// </summary>
         private async void EnsureRateUsSend()
         {
             try
             {
                 await _lobbyService.RateAppAsync(_userSettings.RateUsRateAction);
             }
             catch (Exception ex)
             {
                 Log.Error(ex.Message, ex);
             }
         }

        /// <summary>
        /// PostLoadPreload must complete before offers are fetched. A failure in either step is
        /// rethrown as a PersonalOfferCreationException with the original as its inner exception,
        /// so callers only need to handle one exception type.
        /// </summary>
        private async Task InitializePersonalOffers()
        {
            try
            {
                await PostLoadPreload();
                await _personalOffersService.FetchAndPrepareOffersAsync();
            }
            catch (Exception e)
            {
                throw new PersonalOfferCreationException("InitializePersonalOffers error.", e);
            }
        }

        /// <summary>
        /// Reads _lobbyScreen into a local once so both checks see the same instance. It returns
        /// without effect when there is no featured machine, no screen, or the screen does not
        /// support featured machines. Otherwise only the machine's gameSubTypeId is passed on.
        /// </summary>
        private void TryInitFeaturedMachine()
        {
            var featuredMachineId = _pluginsManager.GetFeaturedMachine();
            var lobbyScreen = _lobbyScreen;
            if (featuredMachineId == null || lobbyScreen == null || !lobbyScreen.FeaturedMachineSupported)
                return;

            SetupFeaturedMachine(featuredMachineId.gameSubTypeId);
        }

        private void OpenFriendsClick()
        {
            ShowFriends();
        }

        /// <summary>
        /// Creates a new popup for each message, sharing the stage's _streamManager with it.
        /// </summary>
        private InAppMessagePopup CreateInAppMessagePopup(MessageItem message)
        {
            return new InAppMessagePopup(message, _streamManager);
        }
    }
}
