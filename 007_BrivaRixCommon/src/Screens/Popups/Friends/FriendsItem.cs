/*
 * Shows one friend's scoreboard entry as a scroll-list row: rank, name, level, avatar and two gift
 * buttons, one for coins and one for spins. InitializeComponents looks up the child scene objects
 * by id, and OnInitialized relies on those fields to wire the buttons and to put a sprite under
 * the avatar node. Button clicks are raised as SendCoinsClick or SendSpinsClick, each carrying the
 * row itself, so subscribers can tell which row was clicked. SetData is then called per entry to
 * set the button and place state machines from the gift status and place, and to swap in the
 * avatar sprite sheet.
 */
namespace BrivaRix.Common.Screens.Popups.Friends
{
    using System;
    using System.Collections.Generic;
    using BrivaRix.Common;
    using BrivaRix.Common.Stages.Lobby.Friends;
    using BrivaRix.Common.Utils;
    using Evtero;
    using Static = BrivaRix.Common.Static;
    using Evtero.Content;
    using Evtero.SceneV2.Scroll;
    using Evtero.Graphics;
    using Evtero.Scene;
    using Evtero.SceneV2.Widgets;

    public class FriendsItem : ScrollSceneItem, IWebImageInfoProvider
    {
        private SpriteSceneObject _spriteSceneObject;
        public SceneObject _place;
        public TextSceneObject _placeText;
        public Button _freeCoinsBtn;
        public Button _freeSpinsBtn;
        public TextSceneObject _levelText;
        public TTFSceneObject _nameText;
        public SceneObject _userAva;
        private List<TextSceneObject> _txtMsgs;
        /// <summary>
        /// Both events start with an empty delegate, so the click handlers can invoke them even
        /// when nothing has subscribed.
        /// </summary>
        public  event Action<FriendsItem> SendCoinsClick = delegate { };
        public event Action<FriendsItem> SendSpinsClick = delegate { };

        public Size ImageSize
        {
            get
            {
                // Falls back to the avatar's touchable area when the model has no size, so a
                // zero-sized model with a 96 by 96 touch area reports 96 by 96.
                return _userAva.Model.Size.IsZero
                           ? new Size(_userAva.TouchableArea.Width, _userAva.TouchableArea.Height)
                           : _userAva.Model.Size;
            }
        }
        public FriendsItem(IContentManager sharedContentManager) : base(sharedContentManager, "scene.Friends.Friends.Item.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _freeCoinsBtn.Clicked += FreeCoinsBtnOnClicked;
            _freeSpinsBtn.Clicked += FreeSpinsBtnOnClicked;
            _spriteSceneObject = new SpriteSceneObject(Static.Game, ContentManager);
            // The avatar sprite takes the avatar's touchable-area size, and DimensionSource.Size
            // makes the sprite use that size for its dimensions.
            _spriteSceneObject.Model.Size = _userAva.TouchableArea.Size;
            _spriteSceneObject.Sprite.DimensionSource = DimensionSource.Size;
            _userAva.AddChild(_spriteSceneObject);
            // Needs at least two MsgText objects: the first one found gets the coins message and
            // the second the spins message.
            _txtMsgs[0].Text = "Free coins were sent";
            _txtMsgs[1].Text = "Free spins were sent";
            Static.SoundManager.Subscribe(_freeCoinsBtn);
            Static.SoundManager.Subscribe(_freeSpinsBtn);
        }

        private void FreeSpinsBtnOnClicked()
        {
            SendSpinsClick(this);
        }
        private void FreeCoinsBtnOnClicked()
        {
            SendCoinsClick(this);
        }

        public void SetData(ScoreboardEntryData score, SpriteFrameSheet spriteFrameSheet)
        {
            // Once any gift is recorded, both buttons stop taking touches. The button for the gift
            // just sent shows "sent" and the other is hidden, while a gift sent earlier hides
            // both. A GiftState value not listed here throws NotSupportedException.
            switch (score.GiftStatus)
            {
                case ScoreboardEntryData.GiftState.None:
                    _freeCoinsBtn.IsTouchable = true;
                    _freeSpinsBtn.IsTouchable = true;
                    _freeCoinsBtn.PostStateMachineEvent(ButtonState.Normal);
                    _freeSpinsBtn.PostStateMachineEvent(ButtonState.Normal);
                    break;
                case ScoreboardEntryData.GiftState.SentCoins:
                    _freeCoinsBtn.IsTouchable = false;
                    _freeSpinsBtn.IsTouchable = false;
                    _freeSpinsBtn.PostStateMachineEvent(ButtonState.Hidden);
                    _freeCoinsBtn.PostStateMachineEvent(ButtonState.Sent);
                    break;
                case ScoreboardEntryData.GiftState.SentSpins:
                    _freeCoinsBtn.IsTouchable = false;
                    _freeSpinsBtn.IsTouchable = false;
                    _freeSpinsBtn.PostStateMachineEvent(ButtonState.Sent);
                    _freeCoinsBtn.PostStateMachineEvent(ButtonState.Hidden);
                    break;
                case ScoreboardEntryData.GiftState.SentGiftEarlier:
                    _freeCoinsBtn.IsTouchable = false;
                    _freeSpinsBtn.IsTouchable = false;
                    _freeSpinsBtn.PostStateMachineEvent(ButtonState.Hidden);
                    _freeCoinsBtn.PostStateMachineEvent(ButtonState.Hidden);
                    break;
                default:
                    throw new NotSupportedException();
            }
            _nameText.SetTrimmedText(score.Name, "", 25);
            // A level of 12 is shown as "Level 12".
            _levelText.Text = "Level " + score.Level;
            _spriteSceneObject.Sprite.SpriteFrameSheet = spriteFrameSheet;
            var place = score.Place;
            // Places 1 to 3 each get their own place state. Any other value, including 0 or a
            // negative number, goes to "other" and shows the number as text, so place 7 shows "7".
            switch (place)
            {
                case 1:
                    _place.PostStateMachineEvent(PlaceState.First);
                    break;
                case 2:
                    _place.PostStateMachineEvent(PlaceState.Second);
                    break;
                case 3:
                    _place.PostStateMachineEvent(PlaceState.Third);
                    break;
                default:
                    _place.PostStateMachineEvent(PlaceState.Other);
                    _placeText.Text = place.ToString();
                    break;
            }
        }

        protected override void InitializeComponents()
        {
            // _placeText is searched for under _place, not across the whole item scene.
            _place = _sceneObject.FindById<SceneObject>(FastString.Make("Place"));
            _placeText = _place.FindById<TextSceneObject>(FastString.Make("PlaceText"));
            _freeCoinsBtn = _sceneObject.FindById<Button>(FastString.Make("FreeCoinsBtn"));
            _freeSpinsBtn = _sceneObject.FindById<Button>(FastString.Make("FreeSpinsBtn"));
            _levelText = _sceneObject.FindById<TextSceneObject>(FastString.Make("LevelText"));
            _nameText = _sceneObject.FindById<TTFSceneObject>(FastString.Make("NameText"));
            _userAva = _sceneObject.FindById<SceneObject>(FastString.Make("UserAva"));
            _txtMsgs = _sceneObject.FindAllById<TextSceneObject>(FastString.Make("MsgText"));
        }

        /// <summary>
        /// State names posted to the _place state machine in SetData.
        /// </summary>
        private static class PlaceState
        {
            public static readonly FastString First = FastString.Make("first");
            public static readonly FastString Second = FastString.Make("second");
            public static readonly FastString Third = FastString.Make("third");
            public static readonly FastString Other = FastString.Make("other");
        }

        private static class ButtonState
        {
            public static readonly FastString Hidden = FastString.Make("hide");
            public static readonly FastString Sent = FastString.Make("sent");
            /// <summary>
            /// Normal posts "up", the state that SetData restores when no gift has been sent.
            /// </summary>
            public static readonly FastString Normal = FastString.Make("up");
        }
    }
}
