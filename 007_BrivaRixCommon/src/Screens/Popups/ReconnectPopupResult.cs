namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Represents the result of ReconnectPopup
    /// </summary>
    public enum ReconnectPopupResult
    {
        /// <summary>
        /// A popup has been closed without any conditions.
        /// </summary>
        Close,
        /// <summary>
        /// User try to reconnect.
        /// </summary>
        Reconnect
    }
}
