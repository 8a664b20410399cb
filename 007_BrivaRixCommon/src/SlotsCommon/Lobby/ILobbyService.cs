using System.Threading.Tasks;
using Slots.Common.Lobby.Model.Payments;

namespace Slots.Common.Lobby
{
    /// <summary>
    /// The lobby service as the super bonus re-spin sees it.
    /// </summary>
    public interface ILobbyService
    {
        Task<PaymentPage> GetSBRCostAsync();
    }
}
