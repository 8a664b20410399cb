namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Represents the result of settings popup.
    /// </summary>
    public enum SettingsPopupResultType
    {
        /// <summary>
        /// A popup has been closed without any conditions.
        /// </summary>
        Close,

        /// <summary>
        /// User gives the consent to connect to social network.
        /// </summary>
        ConnectToFacebook,

        /// <summary>
        /// Answered with account restore.
        /// </summary>
        AccountRestore,

        /// <summary>
        /// User answered as logout.
        /// </summary>
        Logout
    }
}
