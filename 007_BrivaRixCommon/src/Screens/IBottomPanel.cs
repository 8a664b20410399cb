/*
 * Defines the lobby bottom panel: click events for social connect, friends, bonus collecting and
 * gifts, plus setup, teardown, bonus display and per-frame update calls.
 */
using System;
using System.Threading.Tasks;
using Evtero;
using Slots.Common;
using Slots.Common.Navigation;

namespace BrivaRix.Common.Screens
{
    public interface IBottomPanel : ISceneObjectHolder, IDisplayable, IDisposable
    {
        event Action SnConnectClick;
        event Action OpenFriendsClick;
        event Action<int> CollectBonusClick;
        event Action GiftsClick;
        /// <summary>
        /// As a multicast Func event, invoking it returns only the last subscriber's Task.
        /// </summary>
        event Func<Task> PlaySuperBonusClick;

        BonusType BonusType { get; }
        IScreen Screen { get; }

        void Deinitialize();
        void Initialize();
        void Load();
        /// <summary>
        /// Both parameters are optional, so a bare SetBonus() passes null and false.
        /// </summary>
        void SetBonus(object bonusResponse = null, bool isRecovery = false);
        void SetRightButton(bool isAuthenticated, long facebookRewardCoins = 0);
        void StartBonusCollecting(int bonus, GameSession gameSession);
        void BonusCollectingFailed();
        void Update(GameTime time);
        void UpdateBonusAndGiftsIndicator(int numberOfItems);
    }
}
