namespace Slots.Common.Navigation
{
    /// <summary>
    /// The views on screen that take the device's Back press: the one shown last is asked first.
    /// </summary>
    public class NavigationStackService : INavigationStackService
    {
        private readonly NavigationBackSupportCollection _views = new NavigationBackSupportCollection();

        public void RegisterView(INavigationBackSupport view)
        {
            _views.Register(view);
        }

        public void UnregisterView(INavigationBackSupport view)
        {
            _views.UnRegister(view);
        }

        /// <summary>
        /// Hands a Back press to the views; false when none used it.
        /// </summary>
        public bool NavigateBack()
        {
            return _views.OnNavigateBack();
        }
    }
}
