using System.Threading.Tasks;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Bonus.Info;

namespace Slots.Common.Lobby
{
    /// <summary>
    /// The bonus service as the super bonus sees it.
    /// </summary>
    public interface IBonusService
    {
        Task<UserBonusesResponse> GetUserBonusesAsync();
        Task<CollectBonusResponse> CollectUserBonusAsync(int bonusId, string bonusType);
        Task<SuperBonusInfoResponse> GetSuperBonusInfoAsync();
        Task<SuperBonusRecoveryResponse> GetBonusRecoveryInfoAsync();
        Task<SpinSuperBonusResponse> SpinSuperBonusAsync();
        Task<SpinSuperBonusResponse> RespinSuperBonusAsync();
    }
}
