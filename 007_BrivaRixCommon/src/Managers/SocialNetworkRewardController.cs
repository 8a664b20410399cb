/*
 * Collects a social-network reward bonus and shows the collected amount in a popup.
 * CollectRewardsWithPopup sends the bonus response to the bonus service through the request
 * facade's repeat-while-fails wrapper. It then opens the reward popup only when the returned value
 * is positive. Cancellation during collection or display is swallowed, so callers see a normal
 * completion.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.FacebookReward;
using Evtero;
using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Bonus;

namespace BrivaRix.Common.Managers
{
    public class SocialNetworkRewardController : ISocialNetworkRewardController
    {
        private readonly GameSession _gameSession;
        private readonly BonusServiceFacade _bonusServiceFacade;
        private readonly RequestFacade _requestFacade;
        private readonly ScreenFactory _screenFactory;

        public SocialNetworkRewardController(GameSession gameSession, BonusServiceFacade bonusServiceFacade, RequestFacade requestFacade, ScreenFactory screenFactory)
        {
            _gameSession = gameSession;
            _bonusServiceFacade = bonusServiceFacade;

            _requestFacade = requestFacade;
            _screenFactory = screenFactory;
        }

        public async Task CollectRewardsWithPopup(UserBonusesResponse facebookReward, IViewContext viewContext, CancellationToken cancellationToken)
        {
            // A null response means there is nothing to collect, so neither the service nor the
            // popup is touched.
            if (facebookReward == null)
            {
                return;
            }

            // Only OperationCanceledException is caught here; any other exception from collection
            // or the popup propagates to the caller.
            try
            {
                long facebookRewardValue = await _requestFacade.CallAndRepeatWhileFails(() => _bonusServiceFacade.CollectBonusesAsync(facebookReward), viewContext, cancellationToken, true);

                // A result of 0 or below shows nothing. For example, 0 collected returns quietly,
                // while 5000 opens the popup displaying 5000.
                if (facebookRewardValue > 0)
                {
                    // The using block wraps ShowModal, so the popup is disposed only after the
                    // awaited modal task completes.
                    using (var popup = await _screenFactory.FacebookRewardPopup())
                    {
                        popup.SetBonus(facebookRewardValue);
                        await viewContext.ShowModal(popup, fade: 0.35f);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
