namespace Slots.Common
{
    /// <summary>
    /// Starts the outside services (notifications, ad trackers) once the player is in the lobby,
    /// not at start-up.
    /// </summary>
    public interface ILateInitializer
    {
        /// <summary>
        /// Starts the services that need nothing but the client settings, before the login.
        /// </summary>
        void Initialize();

        void Refresh();
    }
}
