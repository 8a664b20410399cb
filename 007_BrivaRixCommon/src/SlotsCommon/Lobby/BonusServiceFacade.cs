using System.Linq;
using System.Threading.Tasks;
using Slots.Common.Lobby.Model.Bonus;

namespace Slots.Common.Lobby
{
    /// <summary>
    /// Bonus steps built from several calls.
    /// </summary>
    public class BonusServiceFacade
    {
        public const string FacebookConnectBonusType = "FACEBOOK_CONNECT";
        private readonly BonusService _bonusService;

        public BonusServiceFacade(BonusService bonusService)
        {
            _bonusService = bonusService;
        }

        /// <summary>
        /// Collects the social login rewards among the given bonuses and gives the coins they paid.
        /// </summary>
        public async Task<long> CollectBonusesAsync(UserBonusesResponse bonuses)
        {
            long paid = 0;
            if (bonuses == null || bonuses.userBonuses == null)
                return paid;
            foreach (var bonus in bonuses.userBonuses.Where(b => b.bonusType == FacebookConnectBonusType).ToList())
                paid += (await _bonusService.CollectUserBonusAsync(bonus.bonusId)).bonusValue;
            return paid;
        }
    }
}
