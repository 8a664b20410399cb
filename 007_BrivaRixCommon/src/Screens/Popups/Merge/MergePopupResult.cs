namespace BrivaRix.Common.Screens.Popups.Merge
{
    /// <summary>
    /// Represents the result of merge popup
    /// </summary>
    public enum MergePopupResult
    {
        /// <summary>
        /// A popup has been closed to continue login as separate user.
        /// </summary>
        LoginWithoutMerge,

        /// <summary>
        /// A popup has been closed to perform merge.
        /// </summary>
        Merge
    }
}
