namespace Slots.Common.Navigation
{
    public interface INavigationStackService
    {
        void RegisterView(INavigationBackSupport view);

        void UnregisterView(INavigationBackSupport view);
    }
}
