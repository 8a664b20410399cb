using System.Threading.Tasks;

namespace Slots.Common.Machines
{
    /// <summary>
    /// What the machine manager asks the player, or tells, when a machine is to be downloaded.
    /// </summary>
    public interface IMachinesDownloadMessageBoxService
    {
        Task<bool> CanDownloadOnMeteredConnection(int gameId);

        void ShowItsOnTheWay();

        void ShowNoInternetConnection();
    }
}
