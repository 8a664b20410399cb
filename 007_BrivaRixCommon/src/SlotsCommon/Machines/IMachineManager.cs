using System.Threading.Tasks;
using Slots.Common.Lobby.Model.Games;

namespace Slots.Common.Machines
{
    /// <summary>
    /// The machines' packages on the device: which are there, fetching the others in turn, and
    /// updating or deleting them.
    /// </summary>
    public interface IMachineManager
    {
        /// <summary>
        /// Learns the machines of the game and the packages the server has for them; the machines
        /// the player's level opened are queued for download.
        /// </summary>
        Task Initialize(GameType rootGame, int level);

        Task Reinit(GameType rootGame);

        void Reset();

        /// <summary>
        /// Downloads the queued machines one after another.
        /// </summary>
        Task Run();

        bool IsDownloaded(int gameSubTypeId);

        /// <summary>
        /// The machine has a package to fetch and waits for the player to ask for it.
        /// </summary>
        bool IsPending(int gameSubTypeId);

        bool HasUpdate(int gameSubTypeId);

        /// <summary>
        /// How far the machine's download is, from 0 to 1.
        /// </summary>
        float GetProgress(int gameSubTypeId);

        Task PrioritizeGame(int gameSubTypeId, IMachinesDownloadMessageBoxService messageBoxService);

        Task UpdateGame(int gameSubTypeId, IMachinesDownloadMessageBoxService messageBoxService);

        bool CanDelete(int gameSubTypeId);

        void DeleteGame(int gameSubTypeId);

        void PauseDownload();

        void ResumeDownload();

        /// <summary>
        /// Tries again the downloads that stopped (no connection).
        /// </summary>
        void ReloadCurrent();

        void SetGoldenRoomEnabled(bool enabled);

        void SetMachineManagementEnabled(bool enabled);
    }
}
