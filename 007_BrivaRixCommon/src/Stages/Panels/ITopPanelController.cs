/*
 * Defines the shared top panel controller: buying coins and double XP, toasts, panel visibility,
 * unloading, per-frame update, and one Handle overload per event type.
 */
using System.Threading.Tasks;
using Evtero;
using Evtero.Scene;
using Slots.Common.Events;
using Slots.Common.Payments;

namespace BrivaRix.Common.Stages.Panels
{
    public interface ITopPanelController
    {
        /// <summary>
        /// Without an argument, this passes TransactionSource.TopPanel.
        /// </summary>
        Task BuyCoins(TransactionSource transactionSource = TransactionSource.TopPanel);
        void BuyDoubleXp();
        void Handle(GameResumedEvent message);
        void Handle(PurchaseRestoredEvent message);
        void Handle(PurchaseRestoreFailedEvent message);
        void Handle(UserInfoLoadedEvent message);
        bool IsPanelVisible { get; set; }
        /// <summary>
        /// Only line0 is required; line1 and state default to null.
        /// </summary>
        void ShowToast(string line0, string line1 = null, FastString state = null);
        void Unload();
        void Update(GameTime time);
    }
}
