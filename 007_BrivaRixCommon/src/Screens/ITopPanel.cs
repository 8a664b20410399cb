/*
 * Defines the top panel: one click event per button, plus calls that update coins, inbox count,
 * double XP, sale time, personal offers and TRS display.
 */
using System;
using BrivaRix.Common.Managers.TotalReward;
using Evtero;
using Evtero.Scene;
using Slots.Common;
using Slots.Common.Navigation;

namespace BrivaRix.Common.Screens
{
    public interface ITopPanel
    {
        event Action AboutClick;
        event Action BackClick;
        event Action BuyCoinsClick;
        event Action BuyDoubleXpClick;
        event Action CoinsClick;
        event Action InboxClick;
        event Action OptionsClick;
        event Action PersonalOfferClick;
        event Action RateUsClick;
        event Action RewardsClick;
        event Action TutorialClick;

        IScreen Screen { get; }

        SceneObjectModel LeftButtonModel { get; }

        void EnableLeftButtonGlowEffect(bool enable);
        /// <summary>
        /// Must be called with the current game session before the panel is used.
        /// </summary>
        void Initialize(GameSession gameSession);
        bool OnNavigateBack();
        void Redraw();
        /// <summary>
        /// Sets the visibility of the inbox and tutorial menu items in one call, so both flags must
        /// be given each time.
        /// </summary>
        void SetMenuItemsVisibility(bool inbox, bool tutorial);
        void SetTrsEnabled(bool isFeatureEnabled);
        void StartBlink();
        void StopBlink();
        void SwitchToState(TopPanel.State state);
        /// <summary>
        /// The status is nullable, so callers may pass null as well as any TotalRewardStatusType
        /// value.
        /// </summary>
        void SwitchToTrsState(TotalRewardStatusType? currentStatus);
        void UpdateCoins(long value);
        /// <summary>
        /// Takes both the availability and the activation flag, so the two are always set together.
        /// </summary>
        void UpdateDoubleXpState(bool available, bool activated);
        void UpdateDoubleXpTime();
        void UpdateInbox(int unreadCount);
        void UpdateInfoPanelVisibility();
        void UpdatePersonalOfferState(bool show);
        void UpdateSaleTime();
    }
}
