using System.Collections.Generic;

namespace BrivaRix.Common
{
    /// <summary>
    /// The game's texts by key, in English. A text may have {0}-style places that Get fills from
    /// its arguments; an unknown key comes back as it is.
    /// </summary>
    public static class Localization
    {
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "Ok", "OK" },
            { "OK", "OK" },
            { "Yes", "YES" },
            { "No", "NO" },
            { "Retry", "RETRY" },
            { "Update", "UPDATE" },
            { "Play", "PLAY" },
            { "Restart", "RESTART" },
            { "Share", "SHARE" },
            { "Checkout", "CHECK IT OUT" },
            { "Oops", "Oops." },
            { "DoneAction", "Done!" },
            { "UpdateClientApp", "UPDATE THE GAME" },
            { "APP_ProgressiveUpgrade_Desc", "A new version of the game is out: update to get the new features." },
            { "NoInternetConnection", "ERROR!" },
            { "ConnectionProblemsRetryLater", "No Internet available." },
            { "OfferIsNotValidRightNow", "Aw, shucks!" },
            { "OfferIsNotValidRightNowMessage", "This offer is not valid right now!" },
            { "PurchaseRestored", "PURCHASE RESTORED" },
            { "PurchaseRestoredMessage", "Your purchase has been restored. Enjoy!" },
            { "NotEnoughStorageTitle", "NOT ENOUGH STORAGE" },
            { "NotEnoughStorageText", "Please free up some space on your device." },
            { "PurchaseSuccessful", "Thanks!" },
            { "PurchaseSuccessfulMessage", "Your transaction was successful. Good luck!" },
            { "PurchaseInProgress", "PLEASE WAIT" },
            { "PurchaseInProgressMessage", "Your request is being processed. Please wait." },
            { "PurchaseFailed", "Oops." },
            { "PurchaseFailedMessage", "There was an error with your transaction." },
            { "UpdateGooglePlayStore", "UPDATE GOOGLE PLAY" },
            { "UpdateGooglePlayStoreMessage", "Payment is not possible on this device. Please update your Google Play version." },
            { "CoinsBonus", "{0} FREE COINS!" },
            { "FreeSpinsBonus", "{0} FREE SPINS!" },
            { "CouponSuccessfulMessage", "Your gift has been added to your account." },
            { "DownloadOnMeteredConnectionAlert", "DOWNLOAD TIP!" },
            { "DownloadOnMeteredConnectionMessage", "You are not on Wi-Fi. Download anyway?" },
            { "NewVersion", "UPDATE TO PLAY" },
            { "UpdateIsRequired", "An update is required to play this game." },
            { "AlertUpdateSlot", "UPDATE AVAILABLE" },
            { "WouldLikeToUpdateSlot", "An update of this game is available. Update it now?" },
            { "AlertExitTitle", "Exit BrivaRix?" },
            { "AlertExitMessage", "Are you sure you want to exit?" },
            { "MAS_OutOfProfileAccessRefreshPopup_Title", "MERGE LIMIT REACHED" },
            { "MAS_OutOfProfileAccessRefreshPopup_Desc", "Sorry... you have reached your merge limit." },
            { "AppShareLimitedUsePopupCancel", "CANCEL" },
            { "PlayingAround", "PLAYING AROUND?" },
            { "PlayingAroundDesc", "You are playing on another device." },
            { "UpdateSaveGameTitle", "TOKEN EXPIRED" },
            { "UpdateSaveGameMessage", "This token has expired. Please request a new one." },
            { "SaveGameInUse", "TOKEN ALREADY USED" },
            { "SaveGameInUseMessage", "This token was already used to move an account." },
            { "DeviceAlreadyLinked", "SAME DEVICE" },
            { "DeviceAlreadyLinkedMessage", "You can't use the token on this device." },
            { "ClipboardSuccessPopup", "Successfully copied to clipboard" },
            { "AccountSuccessfullyRestoredTitle", "ACCOUNT RESTORED" },
        };

        public static string Get(string key, params object[] args)
        {
            string text;
            if (!Texts.TryGetValue(key, out text))
            {
                text = key;
            }
            return args.Length == 0 ? text : string.Format(text, args);
        }
    }
}
