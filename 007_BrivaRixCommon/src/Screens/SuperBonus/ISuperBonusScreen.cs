/*
 * Defines the super bonus screen: button and ball events go out, and calls come in that switch
 * between the spin, respin purchase, recovery, spin-again and delay states.
 */
using System;
using BrivaRix.Common.Stages.Lobby.SuperBonus;
using Evtero;
using Slots.Common.Lobby.Model.Bonus;

namespace BrivaRix.Common.Screens.SuperBonus
{
    public interface ISuperBonusScreen : IScreen
    {
        event Action Canceled;
        event Action PlayClicked;
        event Action<bool> CollectClicked;
        event Action SpinAgainClicked;
        event Action NoThanksClicked;
        event Action SpinNowClicked;
        event Action CloseClicked;
        event Action BallStopped;

        /// <summary>
        /// Receives the values shown in the purchase state: the maximum win, the SBR price, and
        /// whether status points appear and how many.
        /// </summary>
        void GoToSBRPurchaseState(double maxWin, double sbrPrice, bool statusPointsVisible, int statusPoints);

        void FinishWithSegment(SuperBonusWinInfo winInfo);

        void Show(SuperBonusInfoResponse superBonusInfoResponse);

        void Update(GameTime time);

        void GoToOneMinuteDelayState();

        void GoToSpinAgainShowState();

        void GoToSBRecoveryState();

        void GoToSuperBonusSpinNowState();

        void StopBallNormal();

        void StopBallRespin();
    }
}
