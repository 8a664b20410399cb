namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Represents the result of coin popup
    /// </summary>
    public enum OutOfCoinsPopupResult
    {
        /// <summary>
        /// A popup has been closed without any conditions.
        /// </summary>
        Close,

        /// <summary>
        /// The buy coins button has been pressed.
        /// </summary>
        BuyCoins
    }
}
