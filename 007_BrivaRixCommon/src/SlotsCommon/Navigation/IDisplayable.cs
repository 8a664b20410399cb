namespace Slots.Common.Navigation
{
    /// <summary>
    /// A view the game shows: a screen, a panel or a popup.
    /// </summary>
    public interface IDisplayable
    {
    }
}
