using Evtero;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Slots.Common.Lobby.Model.Games;

namespace BrivaRix.Common.Screens
{
    /// <summary>
    /// The factory object of game icons.
    /// </summary>
    public interface IGameIconFactory
    {
        /// <summary>
        /// Creates the game icon.
        /// </summary>
        /// <param name="gameSubTypeId">The machine's Game Sub Type identifier.</param>
        /// <param name="gameIconLocation">The location where the icon is located.</param>
        /// <param name="forceLocked">Forces the game icon to be locked.</param>
        /// <param name="addOverlays">Adds the overlays.</param>
        Button CreateIcon(int gameSubTypeId, GameIconLocation gameIconLocation, bool forceLocked, bool addOverlays = true);

        /// <summary>
        /// Creates the placeholder icon shown for a machine that is not yet available.
        /// </summary>
        Button CreateComingSoonIcon();

        /// <summary>
        /// Looks up the icon already created for this machine.
        /// </summary>
        Button GetMachineIcon(int gameSubTypeId);

        /// <summary>
        /// Adds the download indicator to an existing icon.
        /// </summary>
        void AddDownloadIcon(SceneObject icon);

        void RemoveDownloadIcon(SceneObject icon);

        /// <summary>
        /// Destroys an icon created by this factory.
        /// </summary>
        void DestroyIcon(SceneObject icon);

        void HideLockedAnimation();
    }

    /// <summary>
    /// Where an icon is placed; Page is the default value 0.
    /// </summary>
    public enum GameIconLocation
    {
        Page,
        Contest,
        Featured
    }
}
