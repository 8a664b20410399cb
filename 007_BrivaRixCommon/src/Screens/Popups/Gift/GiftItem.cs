/*
 * Shows one row of a scrolling gift list. SetData fills in the name, the coin or spin amount, the
 * icon and avatar placeholder states, the odd-row background and which row-button layout is
 * visible. InitializeComponents resolves the child objects; OnInitialized and SetData rely on
 * those fields being set. OnInitialized subscribes both buttons and adds a sprite under the avatar
 * area that receives each row's frame sheet. Clicks come out through CollectClicked: the
 * collect-only button always reports Collect, while the row button reports the state last chosen
 * by SetButtonState.
 */
using System;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.Events;
using Evtero.MVC;
using Index = Evtero.MVC.Index;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Evtero.Graphics;
using Slots.Common.Content;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using System.IO;
using Button = Evtero.SceneV2.Widgets.Button;
using ScrollSceneItem = Evtero.SceneV2.Scroll.ScrollSceneItem;
using SpriteFrameSheet = Evtero.Graphics.SpriteFrameSheet;
using Slots.Common.Lobby.Model.Gifts;

namespace BrivaRix.Common.Screens.Popups.Gift
{
    public class GiftItem : ScrollSceneItem, IWebImageInfoProvider
    {
        private static class GiftIconState
        {
            public static readonly FastString Spins = FastString.Make("spins");
            public static readonly FastString Coins = FastString.Make("coins");
        }

        /// <summary>
        /// The values combine as flags: CollectAndGiftBack (3) is GiftBack (1) | Collect (2). The
        /// Value strings match CollectButtonState, whose FastStrings are what SetButtonState
        /// actually posts.
        /// </summary>
        [Flags]
        public enum GiftCollectState
        {
            [Value("up2")] GiftBack = 1,
            [Value("up")] Collect = 2,
            [Value("up3")] CollectAndGiftBack = 3
        }

        /// <summary>
        /// This is the state the row button reports. Only SetButtonState assigns it, so when
        /// SetData hides the button it keeps its earlier value, or the default 0, which has no
        /// named member.
        /// </summary>
        private GiftCollectState _currentState;

        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check.
        /// </summary>
        public event Action<GiftCollectState> CollectClicked = param0 => { };

        private SpriteSceneObject _spriteSceneObject;
        public Button _collectOnlyBtn;
        public TextSceneObject _collectText;
        public TextSceneObject _coinsText;
        public TTFSceneObject _nameText;
        public Button _listItemBtn;
        public SceneObject _icon;
        public SceneObject _userAva;
        public SceneObject _bg;

        public Size ImageSize
        {
            get
            {
                // When the avatar model has no size, the touchable area's width and height are
                // used instead; a zero model size with a 64x64 touchable area gives 64x64.
                return _userAva.Model.Size.IsZero
                    ? new Size(_userAva.TouchableArea.Width, _userAva.TouchableArea.Height)
                    : _userAva.Model.Size;
            }
        }

        public GiftItem(IContentManager contentManager)
            : base(contentManager, "scene.Gifts.Collect.Item.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _listItemBtn.Clicked += ListItemBtnOnClicked;
            _collectOnlyBtn.Clicked += CollectOnlyBtnOnClicked;

            // This placeholder sprite is sized to the avatar's touchable area.
            // DimensionSource.Size makes it take its dimensions from that model size, and SetData
            // replaces its frame sheet for each row.
            _spriteSceneObject = new SpriteSceneObject(Static.Game, ContentManager);
            _spriteSceneObject.Model.Size = _userAva.TouchableArea.Size;
            ((Sprite)_spriteSceneObject.Sprite).DimensionSource = DimensionSource.Size;
            _userAva.AddChild(_spriteSceneObject);

            Static.SoundManager.Subscribe(_collectOnlyBtn);
            Static.SoundManager.Subscribe(_listItemBtn);
        }

        private void CollectOnlyBtnOnClicked()
        {
            OnCollectClicked(GiftCollectState.Collect);
        }

        private void ListItemBtnOnClicked()
        {
            OnCollectClicked(_currentState);
        }

        private void OnCollectClicked(GiftCollectState currentState)
        {
            CollectClicked(currentState);
        }

        public void SetData(BrivaRix.Common.Stages.Lobby.Gift.GiftData coupon, SpriteFrameSheet spriteFrameSheet, Index idx)
        {
            // Bonus-service gifts and ordinary gifts post different raw event names to the
            // avatar's state machine.
            if (coupon.BonusServiceManaged)
            {
                _userAva.StateMachine.PostEvent(new ParamEvent<FastString>("systemholder"));
            }
            else
            {
                _userAva.StateMachine.PostEvent(new ParamEvent<FastString>("placeholder"));
            }
            
            _nameText.SetTrimmedText(coupon.Name, "", 25);
            _spriteSceneObject.Sprite.SpriteFrameSheet = spriteFrameSheet;

            if (coupon.CouponType == CouponType.Coin)
            {
                _icon.PostStateMachineEvent(GiftIconState.Coins);
                double value;
                // Bonus-service coin gifts show their own BonusValue; other coin gifts show
                // coinsGiftTotalAmount from UserLevelInfo.
                if (coupon.BonusServiceManaged)
                {
                    value = coupon.BonusValue;
                }
                else
                {
                    value = coupon.UserLevelInfo.coinsGiftTotalAmount;
                }
                _coinsText.Text = string.Format("{0} Coins", value.ToCommaSeparatedString());
            }
            else
            {
                // Every non-coin coupon is shown as spins: ManySpins shows "10 Spins" and any
                // other type shows "5 Spins".
                _icon.PostStateMachineEvent(GiftIconState.Spins);
                if (coupon.CouponType == CouponType.ManySpins)
                {
                    _coinsText.Text = "10 Spins";
                }
                else
                {
                    _coinsText.Text = "5 Spins";
                }
            }

            // Both flags together select the combined layout and show the collect-only button's
            // label. With one flag, the matching single layout is used. With neither flag, the row
            // button is hidden and _currentState stays as it was.
            if (coupon.State.HasFlag(Stages.Lobby.Gift.GiftState.CanCollect) && coupon.State.HasFlag(Stages.Lobby.Gift.GiftState.CanGiftBack))
            {
                SetButtonState(GiftCollectState.CollectAndGiftBack);
                _collectText.Visible = true;
            }
            else
            {
                _collectText.Visible = false;
                if (coupon.State.HasFlag(Stages.Lobby.Gift.GiftState.CanCollect))
                {
                    SetButtonState(GiftCollectState.Collect);
                } 
                else if(coupon.State.HasFlag(Stages.Lobby.Gift.GiftState.CanGiftBack))
                {
                    SetButtonState(GiftCollectState.GiftBack);
                }
                else
                {
                    _listItemBtn.Visible = false;
                }
            }

            // Odd rows (1, 3, ...) post "next" to the background. _bg is null-checked here, unlike
            // the other children.
            if(idx.Row % 2 != 0 && _bg != null)
                _bg.PostStateMachineEvent("next");
        }

        private void SetButtonState(GiftCollectState state)
        {
            // Visibility is restored here because an earlier SetData with neither flag hides the
            // button.
            _listItemBtn.Visible = true;
            _listItemBtn.PostStateMachineEvent(CollectButtonState.GetState(state));
            _currentState = state;
        }

        public async void LoadAvatarAsync(string uri, HttpContentManager http)
        {
            // The name text serves as a freshness check. If SetData changes the name while the
            // download is awaited, the avatar no longer belongs to this row and the picture is not
            // attached.
            var curText = _nameText.Text;
            var avatarSprite = new SpriteSceneObject(Static.Game, http, uri);
            (avatarSprite.Sprite as Sprite).DimensionSource = DimensionSource.Size;
            avatarSprite.Model.Size = _userAva.TouchableArea.Size;
            try
            {
                // A missing file is swallowed, and the name check and attach still run afterward.
                try
                {
                    await avatarSprite.LoadAsync();
                }
                catch (FileNotFoundException)
                {
                }
                var isActual = _nameText.Text == curText;
                if (isActual)
                {
                    _userAva.AddChild(avatarSprite);
                }
            }
            catch (AppException)
            {
            }
        }

        private static class CollectButtonState
        {
            public static readonly FastString GiftBack = FastString.Make("up2");
            public static readonly FastString Collect = FastString.Make("up");
            public static readonly FastString CollectAndGiftBack = FastString.Make("up3");

            /// <summary>
            /// Maps each named GiftCollectState to its button state. Any other value, including 0
            /// or an undefined combination, throws ArgumentOutOfRangeException.
            /// </summary>
            public static FastString GetState(GiftCollectState state)
            {
                switch (state)
                {
                    case GiftCollectState.GiftBack:
                        return CollectButtonState.GiftBack;
                    case GiftCollectState.Collect:
                        return CollectButtonState.Collect;
                    case GiftCollectState.CollectAndGiftBack:
                        return CollectButtonState.CollectAndGiftBack;
                    default:
                        throw new ArgumentOutOfRangeException("state");
                }
            }
        }

        protected override void InitializeComponents()
        {
            _collectOnlyBtn = _sceneObject.FindById<Button>(FastString.Make("CollectOnlyBtn"));
            // _collectText is looked up inside the collect-only button rather than across the
            // whole item scene.
            _collectText = _collectOnlyBtn.FindById<TextSceneObject>(FastString.Make("CollectText"));
            _coinsText = _sceneObject.FindById<TextSceneObject>(FastString.Make("CoinsText"));
            _nameText = _sceneObject.FindById<TTFSceneObject>(FastString.Make("NameText"));
            _listItemBtn = _sceneObject.FindById<Button>(FastString.Make("ListItemBtn"));
            _icon = _sceneObject.FindById<SceneObject>(FastString.Make("Icon"));
            _userAva = _sceneObject.FindById<SceneObject>(FastString.Make("UserAva"));
            _bg = _sceneObject.FindById<SceneObject>(FastString.Make("collect_items_bg"));
        }
    }
}
