using System;
using System.Linq;
using System.Threading.Tasks;
using BrivaRix.Common.Managers.TotalReward;
using Evtero;
using Evtero.Input;
using Evtero.Scene;
using Slots.Common.Cache;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.InApp;
using Slots.Common.Lobby.Model.Payments;

namespace BrivaRix.Common.Stages.Lobby.InApp
{
    /// <summary>
    /// The lobby's marketing area: the message's picture from the web in the lobby page's
    /// "MarketingArea" frame, which raises OnClicked when touched. It offers the default coin
    /// package of the payment page, which the lobby buys on a click.
    /// </summary>
    public class MarketingArea : InAppMessage
    {
        private readonly Task<PaymentPage> _currenciesTask;
        private SceneObject _holder;

        public event Action OnClicked = delegate { };

        public MarketingArea(MessageItem message, CacheManager streamManager, Task<PaymentPage> currenciesTask,
            ITotalRewardController totalRewardController, LobbyService lobbyService)
            : base(message, streamManager)
        {
            _currenciesTask = currenciesTask;
        }

        /// <summary>
        /// The message on the area, which a click opens as an in-app popup.
        /// </summary>
        public MessageItem LinkedMessage
        {
            get { return _message; }
        }

        /// <summary>
        /// The coin package on offer, once LoadAsync has had the payment page.
        /// </summary>
        public CurrencyInfoBase CurrencyInfo { get; private set; }

        /// <summary>
        /// Puts the picture in the middle of the frame and makes the frame take touches.
        /// </summary>
        public void InitScene(SceneObject holder)
        {
            _holder = holder;
            _sprite.Model.Position = new Vector2D(holder.Model.Size.Width * 0.5f, holder.Model.Size.Height * 0.5f);
            holder.AddChild(_sprite);
            holder.IsTouchable = true;
            holder.TouchUp += HolderOnTouchUp;
        }

        /// <summary>
        /// Waits for the payment page and takes its default coin package (or its first).
        /// </summary>
        public async Task LoadAsync()
        {
            var page = await _currenciesTask;
            var coins = page != null ? page.GetCurrencyInfos<CoinsCurrencyInfo>() : null;
            if (coins != null && coins.Count > 0)
            {
                CurrencyInfo = coins.FirstOrDefault(c => c.isDefault) ?? coins[0];
            }
        }

        private void HolderOnTouchUp(SceneObject sceneObject, Touch down, Touch up)
        {
            OnClicked();
        }

        protected override void Dispose(bool disposing)
        {
            if (_holder != null)
            {
                _holder.TouchUp -= HolderOnTouchUp;
                _holder.RemoveChild(_sprite);
                _holder = null;
            }
            base.Dispose(disposing);
        }
    }
}
