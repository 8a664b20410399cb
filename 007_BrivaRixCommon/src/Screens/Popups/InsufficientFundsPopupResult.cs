namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Represents the result of insuffient funds popup
    /// </summary>
    public enum InsufficientFundsPopupResult
    {
        /// <summary>
        /// A popup has been closed without any conditions.
        /// </summary>
        Close,

        /// <summary>
        /// The buy coins button has been pressed.
        /// </summary>
        BuyCoins,

        /// <summary>
        /// Play button has been pressed.
        /// </summary>
        Play
    }
}
