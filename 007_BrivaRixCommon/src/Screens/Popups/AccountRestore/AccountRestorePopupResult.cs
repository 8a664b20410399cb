namespace BrivaRix.Common.Screens.Popups.AccountRestore
{
    /// <summary>
    /// Represents the result of account restore popup.
    /// </summary>
    public enum AccountRestorePopupResult
    {
        /// <summary>
        /// A popup has been closed without any conditions.
        /// </summary>
        Close,

        /// <summary>
        /// User accepted an offer to login via social network.
        /// </summary>
        ReloginUsingSocialNetwork
    }
}
