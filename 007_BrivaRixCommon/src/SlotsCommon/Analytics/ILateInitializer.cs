namespace Slots.Common.Analytics
{
    /// <summary>
    /// Starts the outside services (notifications, ad trackers) once the player is in the lobby,
    /// not at start-up.
    /// </summary>
    public interface ILateInitializer
    {
        void Initialize();

        void Refresh();
    }
}
