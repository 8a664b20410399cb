namespace Slots.Common
{
    /// <summary>
    /// The store the game was installed from: its page of this game, to rate or to update it.
    /// </summary>
    public interface IApplicationMarketplace
    {
        void OpenRatePage();

        void OpenUpdatePage();
    }
}
