namespace Slots.Common.Navigation
{
    /// <summary>
    /// A view that can take the device's Back press.
    /// </summary>
    public interface INavigationBackSupport
    {
        /// <summary>
        /// True when the view used the press.
        /// </summary>
        bool OnNavigateBack();
    }
}
