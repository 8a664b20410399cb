using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Screens;
using Slots.Common.Lobby.Model.Bonus;

namespace BrivaRix.Common.Managers
{
    /// <summary>
    /// Manages the behavior of the rewards from the social network.
    /// </summary>
    public interface ISocialNetworkRewardController
    {
        /// <summary>
        /// Collects the reward and shows the popup.
        /// </summary>
        Task CollectRewardsWithPopup(UserBonusesResponse facebookReward, IViewContext viewContext,
            CancellationToken cancellationToken);
    }
}
