using System;
using System.Runtime.CompilerServices;

namespace Slots.Common.Analytics
{
    /// <summary>
    /// What the game reports to analytics: each report is a hit handed to the platform's
    /// IAnalyticsService, an event named after the report in the category of its area. Hits made
    /// before Initialize are dropped.
    /// </summary>
    public class Analytics
    {
        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        private const string App = "Application";
        private const string Purchase = "Purchase";
        private const string Bonus = "Bonus";
        private const string Gifts = "Gifts";
        private const string Social = "Facebook";
        private const string Lobby = "Lobby";
        private const string Slots = "Slots";
        private const string RateUs = "RateUs";
        private const string Settings = "Settings";
        private const string SuperBonusRespin = "SuperBonusRespin";

        public static readonly Analytics Instance = new Analytics();

        private IAnalyticsService _service;

        private Analytics()
        {
        }

        public static void Initialize(IAnalyticsService service)
        {
            Instance._service = service;
        }

        private void Hit(string category, string label = "", int value = 0, [CallerMemberName] string name = null)
        {
            var service = _service;
            if (service == null)
            {
                Log.Trace("Analytics not initialized, {0}/{1} dropped", category, name);
                return;
            }
            service.LogEvent(new AnalyticsEvent(category, name), label ?? string.Empty, value);
        }

        /// <summary>
        /// An event of the event stream: its name, and its arguments as the label.
        /// </summary>
        internal void StreamEvent(string eventName, string arguments)
        {
            Hit("EventStream", arguments, 0, eventName);
        }

        #region Application

        public void AppStarted() { Hit(App); }

        public void ReportUserAgent()
        {
            if (_service != null)
                _service.ReportUserAgent();
        }

        public void ScreenShown(string screen)
        {
            if (_service != null)
                _service.LogScreen(screen);
        }

        public void ExceptionOccured(string message)
        {
            if (_service != null)
                _service.LogError(message);
        }

        public void ExceptionOccured(Exception exception)
        {
            if (_service != null)
                _service.LogException(exception);
        }

        public void ApplicationException(Exception exception)
        {
            ExceptionOccured(exception);
        }

        public void ClientOutOfDate() { Hit(App); }

        public void SlotLoadingFailed() { Hit(Slots); }

        public void BonusGameLoadingFailed() { Hit(Slots); }

        public void FreeDoubleXpReceived(int level) { Hit(Slots, level.ToString(), level); }

        #endregion

        #region Lobby

        public void LobbyIsShownAndReady() { Hit(Lobby); }

        public void GoldenRoomOpened() { Hit(Lobby); }

        public void GoldenRoomUnlocked() { Hit(Lobby); }

        public void GoldenRoomTooltip() { Hit(Lobby); }

        public void GoldenRoomVideoSlotOpened() { Hit(Lobby); }

        public void MachineInContestsClicked() { Hit(Lobby); }

        public void FreeContestsClicked() { Hit(Lobby); }

        public void HelloAgainPopupShown() { Hit(Lobby); }

        public void DoubleXpOpened() { Hit(Lobby); }

        public void SupportPageOpened() { Hit(Settings); }

        public void UserLoggedInInSettings() { Hit(Settings); }

        public void UserLoggedOutInSettings() { Hit(Settings); }

        #endregion

        #region Purchases

        public void PaymentPageFailed(Exception exception) { Hit(Purchase, exception.Message); }

        public void PaymentError(string paymentInfo) { Hit(Purchase, paymentInfo); }

        public void PaymentRestoreError(string paymentInfo) { Hit(Purchase, paymentInfo); }

        public void BuyCoinsOpened() { Hit(Purchase); }

        public void BuyCoins() { Hit(Purchase); }

        public void BuyCoinsOk(string productCost, int cost) { Hit(Purchase, productCost, cost); }

        public void BuyCoinsCanceled() { Hit(Purchase); }

        public void BuyCoinsFailed(Enum error) { Hit(Purchase, error.ToString()); }

        public void BuyCoinsRestoredOk(string productCost, int cost) { Hit(Purchase, productCost, cost); }

        public void BuyCoinsRestoreFailed(Enum error) { Hit(Purchase, error.ToString()); }

        public void BuyDoubleXp() { Hit(Purchase); }

        public void BuyDoubleXpOk(string productCost, int cost) { Hit(Purchase, productCost, cost); }

        public void BuyDoubleXpCanceled() { Hit(Purchase); }

        public void BuyDoubleXpFailed(Enum error) { Hit(Purchase, error.ToString()); }

        public void BuyDoubleXpRestoredOk(string productCost, int cost) { Hit(Purchase, productCost, cost); }

        public void BuyDoubleXpRestoreFailed(Enum error) { Hit(Purchase, error.ToString()); }

        public void BuyPersonalOffer() { Hit(Purchase); }

        public void BuyPersonalOfferOk(string productCost, int cost) { Hit(Purchase, productCost, cost); }

        public void BuyPersonalOfferCanceled() { Hit(Purchase); }

        public void BuyPersonalOfferFailed(Enum error) { Hit(Purchase, error.ToString()); }

        public void BuyPersonalOfferRestoredOk(string productCost, int cost) { Hit(Purchase, productCost, cost); }

        public void BuyPersonalOfferRestoreFailed(Enum error) { Hit(Purchase, error.ToString()); }

        public void BuyReplayBonusGameOpened() { Hit(Purchase); }

        public void BuyReplayBonusGame() { Hit(Purchase); }

        public void BuyReplayBonusGameOk(string productCost, int cost) { Hit(Purchase, productCost, cost); }

        public void BuyReplayBonusGameCanceled() { Hit(Purchase); }

        public void BuyReplayBonusGameFailed(Enum error) { Hit(Purchase, error.ToString()); }

        public void BuyReplayBonusGameRestoredOk(string productCost, int cost) { Hit(Purchase, productCost, cost); }

        public void BuyReplayBonusGameRestoreFailed(Enum error) { Hit(Purchase, error.ToString()); }

        public void BuyMachineOpened(string machineName) { Hit(Purchase, machineName); }

        public void BuyMachine(string machineName) { Hit(Purchase, machineName); }

        public void BuyMachineOk(string machineName, int cost) { Hit(Purchase, machineName, cost); }

        public void BuyMachineCanceled(string machineName) { Hit(Purchase, machineName); }

        public void BuyMachineFailed(Enum error) { Hit(Purchase, error.ToString()); }

        public void BuyMachineRestoredOk(string machineName, int cost) { Hit(Purchase, machineName, cost); }

        #endregion

        #region Bonuses

        public void DailyBonusCollected() { Hit(Bonus); }

        public void DailyBonusCollectFailed() { Hit(Bonus); }

        public void DailyBonusFriendsCalc() { Hit(Bonus); }

        public void DailyBonusFriendsCalcFailed() { Hit(Bonus); }

        public void SuperBonusCollected() { Hit(Bonus); }

        public void SuperBonusCollectFailed() { Hit(Bonus); }

        public void SBR_RespinWindow() { Hit(SuperBonusRespin); }

        public void SBR_SpinAgain() { Hit(SuperBonusRespin); }

        public void SBR_CloseWindow() { Hit(SuperBonusRespin); }

        public void SBR_BuyDialog_Buy() { Hit(SuperBonusRespin); }

        public void SBR_BuyDialogCancel() { Hit(SuperBonusRespin); }

        public void SBR_RespinPayment_Successful() { Hit(SuperBonusRespin); }

        public void SBR_RespinPayment_Failed() { Hit(SuperBonusRespin); }

        public void SBR_RespinBonusAfterPurchase_Screen() { Hit(SuperBonusRespin); }

        public void SBR_RespinBonusAfterPurchase_SpinNow() { Hit(SuperBonusRespin); }

        public void SBR_RespinBonusAfterPurchase_Collected() { Hit(SuperBonusRespin); }

        public void SBR_AreYouSurePopup() { Hit(SuperBonusRespin); }

        public void SBR_AreYouSurePopup_SpinNow() { Hit(SuperBonusRespin); }

        public void SBR_AreYouSurePopup_Close() { Hit(SuperBonusRespin); }

        #endregion

        #region Gifts

        public void GiftSend() { Hit(Gifts); }

        public void GiftSendOk() { Hit(Gifts); }

        public void GiftSendFailed() { Hit(Gifts); }

        public void CollectGift() { Hit(Gifts); }

        public void CollectGiftOk() { Hit(Gifts); }

        public void CollectGiftFailed() { Hit(Gifts); }

        public void CollectCompensation() { Hit(Gifts); }

        public void CollectCompensationOk() { Hit(Gifts); }

        public void CollectCompensationFail() { Hit(Gifts); }

        #endregion

        #region Facebook

        public void FbFriendsUpsellShown(string place) { Hit(Social, place); }

        public void FbFriendsUpsellGranted() { Hit(Social); }

        public void FbEmailUpsellShown() { Hit(Social); }

        public void FbEmailUpsellGranted() { Hit(Social); }

        public void FbInviteFriendsShown(int friends) { Hit(Social, string.Empty, friends); }

        public void FbInviteFriendsInvited(int friends) { Hit(Social, string.Empty, friends); }

        #endregion

        #region Rate us

        public void RateUsPopupShown() { Hit(RateUs); }

        public void RateUsPopupRateClicked() { Hit(RateUs); }

        public void RateUsPopupLaterClicked() { Hit(RateUs); }

        public void RateUsPopupNoThanksClicked() { Hit(RateUs); }

        #endregion
    }
}
