namespace BrivaRix.Common.Screens.Popups.Friends
{
    /// <summary>
    /// Represents the result of FriendsPicker popup
    /// </summary>
    public enum FriendsPickerResult
    {
        /// <summary>
        /// A popup has been closed without any conditions.
        /// </summary>
        Close,
        /// <summary>
        /// Users was selected in the friends picker dialog.
        /// </summary>
        Selected
    }
}
