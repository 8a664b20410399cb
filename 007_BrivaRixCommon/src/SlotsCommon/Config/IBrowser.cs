namespace Slots.Common.Config
{
    /// <summary>
    /// Opens a web address outside the game.
    /// </summary>
    public interface IBrowser
    {
        void BrowseUri(string uri);
    }
}
