/*
 * The popup lists received gifts to collect and offers buttons for sending gifts, passing each
 * user action out through its public events. InitializeComponents looks up the scene objects by
 * id, and OnInitialized then loads the slider sprite and wires the buttons to those events, so the
 * lookups must be done first. UpdateGifts awaits a load task while a loading overlay fills the
 * item slot. It then either builds a fresh list model through ShowCouponsList or switches the
 * options state machine to its no-gifts or failed state. RemoveItem, RegisterSentCouponTo,
 * PlayCoinsAnimation and Repaint work on the shared _model without a null check, so they need a
 * list to have been shown first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens.Popups.TotalRewardSocial;
using BrivaRix.Common.Stages.Lobby.Gift;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.MVC;
using Index = Evtero.MVC.Index;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Slots.Common.Lobby.Model.Gifts;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups.Gift {
    public class GiftPopup : Popup<Unit> {
        /// <summary>
        /// Maps a vertical band index to a state of the coins animation: 0 to 5 pick the bands from
        /// top to bottom and 6 picks the default state.
        /// </summary>
        private static class CoinsAnimationState {
            internal static readonly FastString Low = FastString.Make("level0");
            internal static readonly FastString LowMiddle = FastString.Make("level1");
            internal static readonly FastString Middle = FastString.Make("level2");
            internal static readonly FastString HighMiddle = FastString.Make("level3");
            internal static readonly FastString High = FastString.Make("level4");
            internal static readonly FastString Highest = FastString.Make("level5");
            internal static readonly FastString None = FastString.Make("default");

            /// <summary>
            /// Any index outside 0 to 6 throws IndexOutOfRangeException. For example, 2 returns
            /// "level2" and 7 throws.
            /// </summary>
            internal static FastString GetState(int index) {
                switch (index) {
                    case 0: {
                        return Low;
                    }
                    case 1: {
                        return LowMiddle;
                    }
                    case 2: {
                        return Middle;
                    }
                    case 3: {
                        return HighMiddle;
                    }
                    case 4: {
                        return High;
                    }
                    case 5: {
                        return Highest;
                    }
                    case 6: {
                        return None;
                    }
                    default: {
                        throw new IndexOutOfRangeException();
                    }
                }
            }
        }

        /// <summary>
        /// These are the events posted to _page to switch between the collect and send tabs.
        /// </summary>
        private static class TabState {
            internal static readonly FastString CollectGifts = FastString.Make("collect_tab");
            internal static readonly FastString SendGifts = FastString.Make("send_tab");
        }

        /// <summary>
        /// These are the states of _switchSend, chosen by SetSendTabView.
        /// </summary>
        private static class SendTabState {
            internal static readonly FastString Popup = FastString.Make("popup_gift");
            internal static readonly FastString Send = FastString.Make("choose_gift");
        }

        /// <summary>
        /// These are the states of the _options region: an empty list, a normal list, or the error
        /// text set by DisplayError.
        /// </summary>
        private static class CollectState {
            internal static readonly FastString NoGifts = FastString.Make("no_gifts");
            internal static readonly FastString Normal = FastString.Make("normal");
            internal static readonly FastString Failed = FastString.Make("failed");
        }

        /// <summary>
        /// Holds the rows of the current model, with duplicate coupon ids removed. ShowCouponsList
        /// clears and refills it on each load.
        /// </summary>
        private readonly List<GiftData> _currentCoupons = new List<GiftData>();
        private TableView _giftList;
        /// <summary>
        /// Holds the most recent load. UpdateGifts checks it to decide whether to show the loading
        /// overlay.
        /// </summary>
        private Task<List<GiftData>> _dataLoadTask;

        private SimpleListModel<GiftData> _model;
        private GiftsBinding _binding;
        private SpriteSceneObject _slider;

        private Button _closeBtn;
        private SceneObject _page;
        private Button _sendFreeSpinsBtn;
        private SceneObject _coinsAnimation;
        private Button _sendFreeCoinsBtn;
        private SceneObject[] _tipGifts;
        private SceneObject[] _gifts;
        private TextSceneObject[] _numberGifts;
        private SceneObject _options;
        private SceneObject _list;
        private SceneObject _placeItem;
        private Button _inviteFriendsBtn;
        private TextSceneObject _line4;
        private Button _sendGiftsBtn;
        private TextSceneObject _line3;
        private TextSceneObject _line1;
        private TextSceneObject _line2;
        private TextSceneObject _line0;
        private TextSceneObject _title2;
        private TextSceneObject _title;
        private Button _collectGiftsInsetBtn;
        private Button _sendGiftsInsetBtn;
        private SceneObject _trLabel;
        private TextSceneObject _multiplierText;
        private Button _joinFriendsBtn;
        private SceneObject _switchSend;

        public GiftPopup(Evtero.Content.IContentManager getFriendsContentManager) : base(getFriendsContentManager, "sceneGifts.object") {
        }

        /// <summary>
        /// Each event starts with a no-op handler, so the button lambdas can raise it without
        /// checking for subscribers.
        /// </summary>
        public event Action<GiftData, GiftItem.GiftCollectState> CollectClicked = (gift, state) => { };
        public event Action InviteFriendsClicked = () => { };
        public event Action JoinFriendsClicked = () => { };
        public event Action<CouponType> SendGiftClicked = couponType => { };
        public event Action SendTabClicked = () => { };
        public event Action CollectTabClicked = () => { };

        protected override void OnInitialized() {
            base.OnInitialized();
            // Builds the slider scene under a temporary root only to take its first sprite.
            // ShowCouponsList uses that sprite as the list's scroll bar.
            var separatorNotifier = _contentManager.Load<Evtero.SceneV2.Resource.SceneResource>("slider.scene", null);
            using (var root = _sceneBuilder.BuildSceneObject<SceneObject>(FastString.Make("root"), separatorNotifier)) {
                _slider = root.FindByType<SpriteSceneObject>().First();
                // The sprite is detached before the using block disposes the root, so it survives
                // that disposal. Dispose releases it later.
                _slider.SceneParent.RemoveChild(_slider, ComponentRemoveMode.Delete);
                _slider.Initialize();
            }

            foreach (var button in new AbstractButton[] {_inviteFriendsBtn, _sendGiftsBtn, _sendFreeCoinsBtn, _sendFreeSpinsBtn, _inviteFriendsBtn, _collectGiftsInsetBtn, _sendGiftsInsetBtn, _joinFriendsBtn}) _soundManager.Subscribe(button);
            // The send button and the send inset button both raise SendTabClicked. The two
            // free-gift buttons raise SendGiftClicked with their coupon type.
            _sendGiftsBtn.Clicked += () => SendTabClicked();
            _sendFreeCoinsBtn.Clicked += () => SendGiftClicked(CouponType.Coins);
            _sendFreeSpinsBtn.Clicked += () => SendGiftClicked(CouponType.FreeSpins);
            _inviteFriendsBtn.Clicked += () => InviteFriendsClicked();
            _collectGiftsInsetBtn.Clicked += () => CollectTabClicked();
            _sendGiftsInsetBtn.Clicked += () => SendTabClicked();
            _joinFriendsBtn.Clicked += () => JoinFriendsClicked();
        }

        /// <summary>
        /// The animation plays only when the gift's row is in the model and its top lies within the
        /// visible height of the list.
        /// </summary>
        public async void PlayCoinsAnimation(GiftData giftData) {
            Index index = _model.GetIndexByData(giftData);
            if (index == null) {
                return;
            }

            RectangleF visualRect = _giftList.VisualRect(index);
            // Gives the row's top relative to the current scroll position. A negative value or one
            // larger than the model height means the row is off screen, so nothing plays.
            float yOffset = visualRect.Y - _giftList.ContentOffset.Y;
            if (yOffset < 0 || yOffset > _giftList.Model.Size.Height) {
                return;
            }

            FastString state = CoinsAnimationState.None;
            // Splits the item slot's height into six equal bands and picks the first band whose
            // bottom lies below the row's top. For example, with a height of 600 each band is 100,
            // and a yOffset of 250 stops at z = 2, which gives "level2". A yOffset of 600 or more
            // matches no band, so the state stays "default".
            double FusionGapSize = _placeItem.TouchableArea.Height / 6;
            double ySum = 0;
            for (var z = 0; z < 6; z++) {
                ySum += FusionGapSize;
                if (yOffset < ySum) {
                    state = CoinsAnimationState.GetState(z);
                    break;
                }
            }

            // After the chosen state's event finishes, the animation is sent back to "default", so
            // the next call starts from the same base state.
            await _coinsAnimation.PostStateMachineEventAsync(state);
            _coinsAnimation.PostStateMachineEvent(CoinsAnimationState.None);
        }

        /// <summary>
        /// Matches gifts on sender id across the whole model, then calls Repaint so the rows show
        /// the changed flags.
        /// </summary>
        public void RegisterSentCouponTo(String senderId) {
            foreach (GiftData item in _model.Where(g => g.SenderId == senderId)) {
                // Clears the gift-back flag on every gift from this sender and leaves the other
                // flags unchanged.
                item.State = item.State & ~GiftState.CanGiftBack;
            }

            Repaint();
        }

        /// <summary>
        /// Invalidating the model makes the bound list read the row data again. Calls that change a
        /// GiftData in place need this step.
        /// </summary>
        public void Repaint() {
            _model.Invalidate();
        }

        /// <summary>
        /// UpdateGifts calls this when the load returns null. The two lines go into Line2 and Line3
        /// before the failed state is shown.
        /// </summary>
        public void DisplayError(String errorLine1, String errorLine2) {
            _line2.Text = errorLine1;
            _line3.Text = errorLine2;
            _options.PostStateMachineEvent(CollectState.Failed);
        }

        public void UpdateTipCounter() {
            // Counts the gifts that still carry the CanCollect flag, or 0 before any list exists.
            // The count is written to every tip badge found in InitializeComponents.
            int val = _model == null ? 0 : _model.Count(gift => gift.State.HasFlag(GiftState.CanCollect));
            UIUtils.SetTipCount(_tipGifts, _numberGifts, val);
        }

        /// <summary>
        /// Does nothing when the gift is not in the model. Removing the last row switches the view
        /// to the no-gifts state, and the tip count is taken again afterwards.
        /// </summary>
        public void RemoveItem(GiftData giftData) {
            Index index = _model.GetIndexByData(giftData);
            if (index == null) {
                return;
            }

            int row = index.Row;
            _model.RemoveRow(row);
            _model.Invalidate();
            int rowsCount = _model.RowsCount;
            if (rowsCount == 0) {
                _options.PostStateMachineEvent(CollectState.NoGifts);
            }

            UpdateTipCounter();
            _binding.Reset();
        }

        public void ToggleSendTab() {
            _page.PostStateMachineEvent(TabState.SendGifts);
        }

        /// <summary>
        /// Passing true shows the gift chooser, and passing false shows the popup state that holds
        /// the join button.
        /// </summary>
        public void SetSendTabView(bool chooseOrJoinFriends) {
            if (chooseOrJoinFriends) {
                _switchSend.PostStateMachineEvent(SendTabState.Send);
                return;
            }

            _switchSend.PostStateMachineEvent(SendTabState.Popup);
        }

        public void ToggleCollectTab() {
            _page.PostStateMachineEvent(TabState.CollectGifts);
        }

        /// <summary>
        /// The overlay is shown only when there was no earlier load or the earlier load did not
        /// complete successfully. After a successful load, the old list stays visible until the new
        /// data arrives. The method returns the number of coupons loaded, or 0 when the result is
        /// null.
        /// </summary>
        public async Task<int> UpdateGifts(Task<List<GiftData>> couponLoadingTask) {
            if (_dataLoadTask == null || _dataLoadTask.Status != TaskStatus.RanToCompletion) {
                _options.PostStateMachineEvent(CollectState.Normal);
                _placeItem.SetSingleChild(Static.OverlayManager.CreateNew().SceneObject, ComponentRemoveMode.Release, _placeItem.TouchableArea.Size.GetMiddle());
            }

            _dataLoadTask = couponLoadingTask;
            List<GiftData> coupons = await _dataLoadTask;
            // Removes whichever child is in the slot, either the overlay or the earlier list.
            // After an empty or failed load the slot stays empty.
            _placeItem.RemoveAllChildren(ComponentRemoveMode.Delete);
            if (coupons != null) {
                if (coupons.Any()) {
                    _options.PostStateMachineEvent(CollectState.Normal);
                    // ShowCouponsList contains no await, so it finishes before UpdateTipCounter
                    // counts the new model.
                    ShowCouponsList(coupons);
                } else {
                    _options.PostStateMachineEvent(CollectState.NoGifts);
                }

                UpdateTipCounter();
            } else {
                DisplayError("Temporarily we are unable ", "to check your gifts availability.");
            }

            return coupons != null ? coupons.Count : 0;
        }

        /// <summary>
        /// Each call disposes the previous model and creates a new model, binding and table. The
        /// new table then replaces the slot's content.
        /// </summary>
        private async void ShowCouponsList(List<GiftData> coupons) {
            if (_model != null) {
                _model.Dispose();
            }

            _currentCoupons.Clear();

            // Keeps only the first gift for each coupon id, comparing each gift against the ones
            // already kept. For example, ids A, B, A give the rows A, B.
            foreach (GiftData item in coupons.Where(c => _currentCoupons.All(c2 => c2.RawCoupon.couponId != c.RawCoupon.couponId))) {
                _currentCoupons.Add(item);
            }

            _model = new SimpleListModel<GiftData>(_currentCoupons);
            _binding = new GiftsBinding(_contentManager);
            // Forwards the row's collect clicks to this popup's CollectClicked event, so
            // subscribers do not depend on the binding, which is replaced on each load.
            _binding.CollectClicked += (item, state) => CollectClicked(item, state);
            // One column of rows the size of the item slot, with the slider as its scroll bar.
            _giftList = _binding.CreateList(_placeItem.TouchableArea.Size);
            _giftList.DataModel = _model;
            // Uses the slider sprite that OnInitialized detached.
            _giftList.CreateScrollBar(_slider.Sprite);
            _placeItem.SetSingleChild(_giftList, ComponentRemoveMode.Delete);
        }

        /// <summary>
        /// When the text is null, the label goes back to its "default" state and the multiplier
        /// text is left unchanged. Otherwise the text is set and the status is turned into a state
        /// name by the converter.
        /// </summary>
        public void SetTrsMultiplier(TotalRewardStatusType currentStatus, String text) {
            if (text == null) {
                _trLabel.PostStateMachineEvent("default");
                return;
            }

            _multiplierText.Text = text;
            _trLabel.PostStateMachineEvent(TotalRewardStatusToStateConverter.ToStateString(currentStatus));
        }

        /// <summary>
        /// The slider, binding and table are created by this class, so this method releases them.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if (disposing) {
                if (_slider != null) {
                    _slider.Dispose();
                }

                // The binding and table exist only after a list was shown, so each is released
                // only when set.
                if (_binding != null) {
                    _binding.Release();
                }

                if (_giftList != null) {
                    _giftList.Release();
                }
                // Nulling the events drops the references to their subscribers, so they are not
                // kept alive by this popup.
                CollectClicked = null;
                InviteFriendsClicked = null;
                JoinFriendsClicked = null;
                SendGiftClicked = null;
                SendTabClicked = null;
                CollectTabClicked = null;
            }
        }

        /// <summary>
        /// Each lookup searches inside an object found earlier, for example Page, then Options,
        /// then List, then PlaceItem. The order of the lines follows that nesting.
        /// </summary>
        protected override void InitializeComponents() {
            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
            _page = _sceneObject.FindById<SceneObject>(FastString.Make("Page"));
            _sendFreeSpinsBtn = _page.FindById<Button>(FastString.Make("SendFreeSpinsBtn"));
            _coinsAnimation = _page.FindById<SceneObject>(FastString.Make("CoinsAnimation"));
            _sendFreeCoinsBtn = _page.FindById<Button>(FastString.Make("SendFreeCoinsBtn"));
            // Every TipGifts badge is collected, along with the Gifts and NumberGifts objects
            // nested in it, so SetTipCount updates every copy of the counter.
            _tipGifts = _page.FindAllById<SceneObject>(FastString.Make("TipGifts")).ToArray();
            _gifts = _tipGifts.SelectMany(x => x.FindAllById<SceneObject>(FastString.Make("Gifts"))).ToArray();
            _numberGifts = _gifts.SelectMany(x => x.FindAllById<TextSceneObject>(FastString.Make("NumberGifts"))).ToArray();
            _options = _page.FindById<SceneObject>(FastString.Make("Options"));
            _list = _options.FindById<SceneObject>(FastString.Make("List"));
            _placeItem = _list.FindById<SceneObject>(FastString.Make("PlaceItem"));
            _inviteFriendsBtn = _options.FindById<Button>(FastString.Make("InviteFriendsBtn"));
            _line4 = _options.FindById<TextSceneObject>(FastString.Make("Line4"));
            _sendGiftsBtn = _options.FindById<Button>(FastString.Make("SendGiftsBtn"));
            _line3 = _options.FindById<TextSceneObject>(FastString.Make("Line3"));
            _line1 = _options.FindById<TextSceneObject>(FastString.Make("Line1"));
            _line2 = _options.FindById<TextSceneObject>(FastString.Make("Line2"));
            _line0 = _options.FindById<TextSceneObject>(FastString.Make("Line0"));
            _title2 = _options.FindById<TextSceneObject>(FastString.Make("Title2"));
            _title = _options.FindById<TextSceneObject>(FastString.Make("Title"));
            _collectGiftsInsetBtn = _page.FindById<Button>(FastString.Make("CollectGiftsInsetBtn"));
            _sendGiftsInsetBtn = _page.FindById<Button>(FastString.Make("SendGiftsInsetBtn"));
            _trLabel = _page.FindById<SceneObject>(FastString.Make("TRLabel"));
            _multiplierText = _trLabel.FindById<TextSceneObject>(FastString.Make("MultiplayerText"));
            _switchSend = _page.FindById<SceneObject>(FastString.Make("SwitchSend"));
            _joinFriendsBtn = _switchSend.FindById<Button>(FastString.Make("OkBtn"));
        }
    }
}
