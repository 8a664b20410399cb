namespace Slots.Common.Analytics.EventStreaming
{
    /// <summary>
    /// Events of the super bonus re-spin dialogs.
    /// </summary>
    public enum SBR_EventName
    {
        ENTER_BONUS_WINDOW,
        NAVIGATE_BONUS_WINDOW,
        CLICK_BUTTON,
        CLOSE_BONUS_WINDOW,
        ViewPopup,
        ButtonPressed,
        ClosePopup
    }
}
