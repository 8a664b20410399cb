/*
 * Shows a popup where the user picks social-network friends from a two-column checkbox list, then
 * closes with the checked friends or with a plain close result. SetFriends stores the friends,
 * titles and preselect flag, and OnShow builds the list from those stored values, so SetFriends
 * has to come before the popup is shown. OnInitialized reads the avatar size from the item scene
 * resource, with a fallback when none is found. The select-all checkbox sets every item and
 * refreshes the model, guarded by a flag that OnShow clears while it loads. OK closes only when at
 * least one friend is checked; otherwise a modal message is shown and the popup stays open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evtero;
using Evtero.Content;
using Evtero.SceneV2;
using Evtero.SceneV2.Widgets;
using Evtero.Scene;
using Evtero.SceneV2.Resource;
using Slots.Common.Authentication.SocialNetwork;
using BrivaRix.Common.Utils;


namespace BrivaRix.Common.Screens.Popups.Friends
{
    public class FriendsPickerPopup : Popup<FriendsPickerPopupResult>
    {
        private const string FriendItemResourcePath = "scene.FriendsPicker.Item.object";
        private readonly ScreenFactory _screenFactory;
        private TableView _friendsUIList;
        private List<CheckboxItem<SocialNetworkFriend>> _friendsWithCheckboxes;
        private WrapSimpleListModel<CheckboxItem<SocialNetworkFriend>> _model;
        private SocialNetworkFriend[] _friends;
        private bool _preselectAll;
        private bool _isInitialized;
        private FriendsPickerBinding _friendsBinding;
        private Size _imageSize;
        /// <summary>
        /// Avatar size read in OnInitialized from the item resource, or 50 by 50 when nothing
        /// usable is found.
        /// </summary>
        public Size ImageSize { get { return _imageSize; } }
        #region Controls
        private TTFSceneObject _searchFriendsText;
        private TextSceneObject _titleText;
        private Button _okBtn;
        private TextSceneObject _btnName;
        private SceneObject _placeItem;
        private Button _closeBtn;
        private CheckBox _chooseAllFriends;
        #endregion
        public FriendsPickerPopup(IContentManager getPopupContentManager, ScreenFactory screenFactory)
            : base(getPopupContentManager, "sceneInviteFriends.object")
        {
            _screenFactory = screenFactory;
        }
        protected override void OnInitialized()
        {
            base.OnInitialized();

            _titleText.Text = "SEND GIFTS TO FRIENDS";

            _soundManager.Subscribe(_okBtn);
            _okBtn.Clicked += OkBtnOnClicked;
            _chooseAllFriends.StateChanged += ChooseAllFriendsOnStateChanged;

            var builder = new SceneBuilder(Evtero.Static.Game, ContentManager);
            var resource = ContentManager.Load<SceneResource>(FriendItemResourcePath);
            // A missing resource skips the scan, leaving the size to the fallback below.
            if (resource != null)
            {
                foreach (var pair in resource.Objects)
                {
                    var properties = ((SceneObjectResource)pair.Value).Properties;
                    // Only an object whose Id is "UserAva" and that has a TouchArea entry is used,
                    // and the TouchArea's w and h become the image size.
                    if (properties.ContainsKey("Id") && properties["Id"].ToString() == "UserAva" && properties.ContainsKey("TouchArea"))
                    {
                        var touch = properties["TouchArea"] as Dictionary<string, object>;
                        if (touch != null && touch.ContainsKey("w") && touch.ContainsKey("h"))
                        {
                            int W;
                            // A failed parse leaves the value at zero instead of throwing.
                            int.TryParse(touch["w"].ToString(), out W);
                            int H;
                            int.TryParse(touch["h"].ToString(), out H);
                            _imageSize = new Size(W, H);
                            // The first matching object wins, so any later "UserAva" entries are
                            // ignored.
                            break;
                        }
                    }
                }
            }
            if (_imageSize.Equals(Size.Empty))
            {
                _imageSize = new Size(50, 50);
            }
        }

        private void ChooseAllFriendsOnStateChanged(bool flag)
        {
            // Changes that arrive while OnShow is still running, with _isInitialized false, leave
            // the items untouched.
            if (!_isInitialized)
            {
                return;
            }
            foreach (var fr in _friendsWithCheckboxes)
            {
                fr.IsChecked = flag;
            }
            // Without invalidating, the table would keep drawing the old checkbox states.
            _model.Invalidate();
        }

        public override void OnShow()
        {
            // The flag is cleared before the base call and the loading, and is set again only
            // after both.
            _isInitialized = false;
            base.OnShow();
            LoadFriends();
            _isInitialized = true;
        }

        protected override void OnClosePopupCliked()
        {
            DoClose(new FriendsPickerPopupResult {DialogResult = FriendsPickerResult.Close});
        }

        private async void OkBtnOnClicked()
        {
            // Null entries are skipped, and the wrapped friend objects are collected in list
            // order.
            var selectedFriends = _friendsWithCheckboxes.Where(x => x != null && x.IsChecked).Select(x => x.Data).ToList();
            if (selectedFriends.Count > 0)
            {
                DoClose(new FriendsPickerPopupResult { DialogResult = FriendsPickerResult.Selected, SelectedFriends = selectedFriends });
                return;
            }

            // The generic popup is disposed only after the modal has been awaited.
            using (GenericPopup popup = await _screenFactory.GetGenericPopup()) 
            {
                GenericPopup described = popup
                    .WithTitle("No friends selected!")
                    .WithText("Choose at least one friend.");
                described.WithButtons("OK");

                await ShowModal<bool>(popup);
            }
        }

        /// <summary>
        /// The preselectAll value sets both the select-all checkbox and the starting state of every
        /// item that LoadFriends creates later.
        /// </summary>
        public void SetFriends(SocialNetworkFriend[] friends, string btnTitle, string title, bool preselectAll = false)
        {
            this._friends = friends;
            _btnName.Text = btnTitle;
            _preselectAll = preselectAll;
            _chooseAllFriends.Down = preselectAll;
            _titleText.Text = title;
        }

        private async void LoadFriends()
        {
            using(Static.OverlayManager.ShowGlobalOverlay())
            {
                // The list is built after this short delay while the global overlay is up, and the
                // overlay is removed when the using block ends.
                await GameTimer.Wait(TimeSpan.FromSeconds(0.2f));
                // The friends set last fill a list of two columns, as the binding lays them out.
                _friendsWithCheckboxes = _friends.Select(MakeCheckboxItem).ToList();
                _model = new WrapSimpleListModel<CheckboxItem<SocialNetworkFriend>>(_friendsWithCheckboxes, 2);
                _friendsBinding = new FriendsPickerBinding(Static.Game, ContentManager);
                // The table is sized to the placeholder's touch area and shows two items per row,
                // matching the model.
                _friendsUIList = UIUtils.CreateList(_friendsBinding, _placeItem.TouchableArea.Size, 2);
                _friendsUIList.DataModel = _model;
                // This replaces whatever the placeholder held before, so each show puts in a
                // freshly built list.
                _placeItem.SetSingleChild(_friendsUIList);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // The table and binding are released only on an explicit dispose, after the base
                // cleanup has run.
                _friendsUIList.Release();
                _friendsBinding.Release();
            }
        }

        /// <summary>
        /// Controls are found by Id in the popup scene, and the button label is found inside the OK
        /// button.
        /// </summary>
        protected override void InitializeComponents()
        {
            _chooseAllFriends = _sceneObject.FindById<CheckBox>("ChooseAllFriends");
            _searchFriendsText = _sceneObject.FindById<TTFSceneObject>("SearchFriendsText");
            _titleText = _sceneObject.FindById<TextSceneObject>("TitleText");
            _okBtn = _sceneObject.FindById<Button>("OkBtn");
            _btnName = _okBtn.FindById<TextSceneObject>("BtnName");
            _placeItem = _sceneObject.FindById<SceneObject>("PlaceItem");
            _closeBtn = _sceneObject.FindById<Button>("CloseBtn");
        }

        private CheckboxItem<SocialNetworkFriend> MakeCheckboxItem(SocialNetworkFriend x)
        {
            return new CheckboxItem<SocialNetworkFriend>(x) { IsChecked = _preselectAll };
        }
    }

    /// <summary>
    /// SelectedFriends is set only with the Selected result, so on Close it is left unset.
    /// </summary>
    public class FriendsPickerPopupResult
    {
        public List<SocialNetworkFriend> SelectedFriends { get; set; }

        public FriendsPickerResult DialogResult { get; set; }
    }
}
