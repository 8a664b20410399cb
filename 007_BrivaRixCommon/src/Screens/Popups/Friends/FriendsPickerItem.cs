/*
 * Shows one selectable friend in the picker grid: the name, the avatar sprite and a checkbox.
 * Selection lives in the bound CheckboxItem, not in the row. The checkbox handler writes into
 * whichever model SetData last stored, and SetData sets the checkbox back from that model when the
 * row is reused for another friend. The background state depends on the grid position: odd rows
 * are transparent, and even rows use "left" for column 0 and "right" for any other column.
 */
using System;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.SceneV2.Scroll;
using Evtero.Graphics;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Index = Evtero.MVC.Index;
using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;

namespace BrivaRix.Common.Screens.Popups.Friends
{
    public class FriendsPickerItem : ScrollSceneItem, IWebImageInfoProvider
    {
        private CheckboxItem<SocialNetworkFriend> _friendModel;
        private SpriteSceneObject _spriteSceneObject;
        private SceneObject _userAva;
        private TTFSceneObject _nameText;
        private CheckBox _chooseFriend;
        private SceneObject _bg;

        public Size ImageSize
        {
            get
            {
                return _userAva.Model.Size.IsZero
                    ? new Size(_userAva.TouchableArea.Width, _userAva.TouchableArea.Height)
                    : _userAva.Model.Size;
            }
        }

        public FriendsPickerItem(IContentManager contentManager) : base(contentManager, "scene.FriendsPicker.Item.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The lambda reads _friendModel each time it runs, so after SetData rebinds the row,
            // toggles go to the new model. A toggle before the first SetData call would find
            // _friendModel still null.
            _chooseFriend.StateChanged += flag => { _friendModel.IsChecked = flag; };
            _spriteSceneObject = new SpriteSceneObject(Static.Game, ContentManager);
            _spriteSceneObject.Model.Size = _userAva.TouchableArea.Size;
            _spriteSceneObject.Sprite.DimensionSource = DimensionSource.Size;
            // The sprite is initialized here before being attached under the avatar node.
            _spriteSceneObject.Initialize();
            _userAva.AddChild(_spriteSceneObject);
            Static.SoundManager.Subscribe(_chooseFriend);
        }

        public void SetData(CheckboxItem<SocialNetworkFriend> friendModel, SpriteFrameSheet spriteFrameSheet, Index idx)
        {
            _friendModel = friendModel;
            _nameText.SetTrimmedText(friendModel.Data.Name, "", 25);
            _spriteSceneObject.Sprite.SpriteFrameSheet = spriteFrameSheet;
            // Sets the checkbox from the model so that a reused row does not keep the previous
            // friend's selection.
            _chooseFriend.Down = friendModel.IsChecked;
            // Row 3 gives "transparent", row 2 column 0 gives "left", and row 2 column 1 gives
            // "right".
            if (idx.Row % 2 != 0)
            {
                _bg.PostStateMachineEvent("transparent");
            }
            else
            {
                _bg.PostStateMachineEvent(idx.Column > 0 ? "right" : "left");
            }
        }

        protected override void InitializeComponents()
        {
            // These lookups fill the fields that OnInitialized and SetData use.
            _userAva = _sceneObject.FindById<SceneObject>(FastString.Make("UserAva"));
            _nameText = _sceneObject.FindById<TTFSceneObject>(FastString.Make("NameText"));
            _chooseFriend = _sceneObject.FindById<CheckBox>(FastString.Make("ChooseFriend"));
            _bg = _sceneObject.FindById<SceneObject>(FastString.Make("Bg"));
        }
    }
}
