/*
 * Builds a two-tab popup that shows a friends list and a leaderboard of score entries, each in its
 * own scrollable table. InitializeComponents looks up the scene objects by id, and OnInitialized
 * then builds a shared scroll-bar sprite, wires the tab and invite buttons to the popup's events,
 * and creates one binding and one table per tab. A caller can put a waiting circle into a tab's
 * container with SetWaitingCircle, then call FillFriendsAsync or FillLeaderboardAsync. These
 * switch the page's tab state, swap in the new entries and put the table back into the container.
 * Send-coins and send-spins clicks from friend rows come out as the SendFreeCoins and
 * SendFreeSpins events.
 */
using System;
using System.Linq;

using BrivaRix.Common.Stages.Lobby.Friends;
using BrivaRix.Common.Utils;

using Evtero;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.MVC;
using Evtero.Scene;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;

using Slots.Common;

namespace BrivaRix.Common.Screens.Popups.Friends
    {
    [SceneResource("Popups/Gift/sceneFriends.object", ScreenConstructor.SharedCM)]
    public class FriendsPopup : Popup<Unit>
        {
        #region Fields

        #region Old
        /// <summary>
        /// Both tables are created by their bindings in OnInitialized. The fill methods place each
        /// one into its tab's container, replacing whatever that container held.
        /// </summary>
        private TableView _friendsList;
        private TableView _leadersList;

        private LeadersBinding _leadersBinding;
        private FriendsBinding _friendsBinding;
        /// <summary>
        /// The sprite is taken out of slider.scene and kept detached, so it outlives the temporary
        /// scene built around it. Both tables draw their scroll bars from its sprite, and Dispose
        /// releases it.
        /// </summary>
        private SpriteSceneObject _slider;

        /// <summary>
        /// Root object whose state machine switches between the two tabs when it receives TabState
        /// events.
        /// </summary>
        private SceneObject _page;

        private Button _inviteFriendsBtn;
        private SceneObject _leaderBoardOptions;
        private SceneObject _friendOptions;
        private Button _friendsInsetBtn;
        private Button _leaderBoardInsetBtn;
        #endregion

        private SceneObject _listLeaderBoard;
        private TextSceneObject _line4;
        private TextSceneObject _line3;
        private TextSceneObject _title1;
        private TextSceneObject _line2;
        private TextSceneObject _line0;
        private TextSceneObject _title2;
        /// <summary>
        /// The PlaceItem slot under the friend options holds either the waiting circle or the
        /// friends table. Its touchable area gives the table its size.
        /// </summary>
        private SceneObject _friendsContainer;
        private TextSceneObject _title0;
        private TextSceneObject _listLeaderBoardLine4;
        private TextSceneObject _listLeaderBoardLine3;
        private TextSceneObject _listLeaderBoardLine2;
        private TextSceneObject _listLeaderBoardTitle2;
        /// <summary>
        /// The leaderboard's own PlaceItem slot, used in the same way as _friendsContainer.
        /// </summary>
        private SceneObject _leaderBoardContainer;

        #endregion

        #region Events

        /// <summary>
        /// Each event starts with an empty delegate, so raising it needs no null check. Dispose
        /// resets them to empty handlers to drop any subscribers.
        /// </summary>
        public event Action<ScoreboardEntryData> SendFreeCoins = delegate { };
        public event Action<ScoreboardEntryData> SendFreeSpins = delegate { };
        public event Action InviteFriendsClicked = delegate { };
        public event Action FriendsTabClicked = delegate { };
        public event Action LeaderboardTabClicked = delegate { };

        #endregion

        public FriendsPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneFriends.object") {}


        protected override void OnInitialized()
            {
            base.OnInitialized();
            
            #region Slider

            // The slider scene is loaded only to borrow its sprite.
            var sliderRoot = _contentManager.Load<SceneResource>("slider.scene");

            // The temporary scene is disposed at the end of this block. The sprite is removed from
            // it first with DoNotDispose so that it stays usable afterwards.
            using (var slider = _sceneBuilder.BuildSceneObject<SceneObject>("root", sliderRoot))
                {
                _slider = slider.FindByType<SpriteSceneObject>().First();
                _slider.SceneParent.RemoveChild(_slider, ComponentRemoveMode.DoNotDispose);
                _slider.Initialize();
                }

            #endregion

            // Only these three buttons go through the sound manager. Friend row buttons instead
            // call PlayButtonClick themselves in their handlers below.
            _soundManager.Subscribe(_friendsInsetBtn);
            _soundManager.Subscribe(_leaderBoardInsetBtn);
            _soundManager.Subscribe(_inviteFriendsBtn);
            
            // The lambdas read the event field when a click happens. A click after Dispose
            // therefore raises the empty handler set there.
            _friendsInsetBtn.Clicked += () => FriendsTabClicked();
            _leaderBoardInsetBtn.Clicked += () => LeaderboardTabClicked();
            _inviteFriendsBtn.Clicked += () => InviteFriendsClicked();

            #region Leaders Table

            // Each binding and table is registered with AddReference and released in Dispose. Each
            // table is sized to the container it will later fill.
            _leadersBinding = new LeadersBinding(Static.Game, _contentManager).AddReference<LeadersBinding>();
            _leadersList = _leadersBinding.CreateList(_leaderBoardContainer.TouchableArea.Size).AddReference<TableView>();
            _leadersList.CreateScrollBar(_slider.Sprite);


            #endregion
            #region Friends Table

            _friendsBinding = new FriendsBinding(Static.Game, _contentManager).AddReference<FriendsBinding>();

            // The entry passed as snId is forwarded to SendFreeCoins unchanged, after the click
            // sound has played.
            _friendsBinding.SendCoinsClick += snId =>
                 {
                 _soundManager.PlayButtonClick();
                 SendFreeCoins(snId);
                 };

            _friendsBinding.SendSpinsClick += snId =>
                 {
                 _soundManager.PlayButtonClick();
                 SendFreeSpins(snId);
                 };

            _friendsList = _friendsBinding.CreateList(_friendsContainer.TouchableArea.Size).AddReference<TableView>();
            _friendsList.CreateScrollBar(_slider.Sprite);

            #endregion
            }


        #region Item Specifics
        
        /// <summary>
        /// True selects the friends container and false selects the leaderboard one. A new overlay
        /// circle replaces every child of that container, which takes out the table with cascade,
        /// and it is centred. For example, a 400 by 300 area puts the circle at (200, 150).
        /// </summary>
        public void SetWaitingCircle(Boolean friendsOrLeaderboard)
            {
            var container = friendsOrLeaderboard ? _friendsContainer : _leaderBoardContainer;

            SceneObject circle = Static.OverlayManager.CreateNew().SceneObject;
            container.SetSingleChild(circle, ComponentRemoveMode.CascadeToChildren, new Vector2D(container.TouchableArea.Size.Width / 2, container.TouchableArea.Size.Height / 2));
            }
        #endregion

        #region Tables stuff

        /// <summary>
        /// Being async void, this cannot be awaited by callers. The tab state is posted first, so
        /// the tab switches before the data is in place.
        /// </summary>
        public async void FillFriendsAsync(ScoreboardEntryData[] scores)
            {
            _page.PostStateMachineEvent(TabState.Friends);

            // Only a SimpleListModel receives the new entries. With any other model, the table is
            // still put back and redrawn with its old data.
            var model = _friendsList.DataModel as SimpleListModel<ScoreboardEntryData>;
            if (model != null)
                {
                // The old item collection is read before the new array is set as the source. It is
                // disposed only after the model has moved on to the new items.
                var scoresDisposable = model.AllItems;
                model.Source = scores;
                scoresDisposable.Dispose();
                }

            // The list takes the waiting circle's place in its container.
            _friendsContainer.SetSingleChild(_friendsList, ComponentRemoveMode.CascadeToChildren);
            // Completes once the table has been redrawn from the new source.
            await _friendsList.InvalidateAndWaitAsync();
            }

        /// <summary>
        /// Follows the same steps as FillFriendsAsync, but for the leaderboard tab, table and
        /// container.
        /// </summary>
        public async void FillLeaderboardAsync(ScoreboardEntryData[] scores)
            {
            _page.PostStateMachineEvent(TabState.LeaderBoard);

            var model = _leadersList.DataModel as SimpleListModel<ScoreboardEntryData>;
            if (model != null)
                {
                var scoresDisposable = model.AllItems;
                model.Source = scores;
                scoresDisposable.Dispose();
                }

            _leaderBoardContainer.SetSingleChild(_leadersList, ComponentRemoveMode.CascadeToChildren);
            await _leadersList.InvalidateAndWaitAsync();
            }
        #endregion

        /// <summary>
        /// Switches the visible tab only. No data is loaded and no container is changed.
        /// </summary>
        public void ToggleLeaderboardTab()
            {
            _page.PostStateMachineEvent(TabState.LeaderBoard);
            }

        public void ToggleFriendsTab()
            {
            _page.PostStateMachineEvent(TabState.Friends);
            }

        /// <summary>
        /// Asks the friends model to refresh its rows without changing its source. Nothing happens
        /// if the model is not a SimpleListModel.
        /// </summary>
        public void InvalidateFriends()
            {
            var model = _friendsList.DataModel as SimpleListModel<ScoreboardEntryData>;
            if (model != null)
                model.Invalidate();
            }

        #region Constants
        /// <summary>
        /// Event names posted to the page's state machine to show one tab or the other.
        /// </summary>
        private static class TabState
            {
            internal static readonly FastString Friends = FastString.Make("friends_tab");
            internal static readonly FastString LeaderBoard = FastString.Make("leader_board_tab");
            }

        private static class LeaderboardStage
            {
            internal static readonly FastString Normal = FastString.Make("show");
            internal static readonly FastString Failed = FastString.Make("failed");
            }

        private static class FriendsState
            {
            internal static readonly FastString Normal = FastString.Make("normal");
            internal static readonly FastString Failed = FastString.Make("failed");
            internal static readonly FastString NoFriends = FastString.Make("no_friends");
            }
        #endregion

        /// <summary>
        /// Base disposal runs first. The tables and bindings are released without null checks, so
        /// with disposing true this expects OnInitialized to have run. Releasing them balances the
        /// AddReference calls made there.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            base.Dispose(disposing);

            if (disposing)
                {
                if (_slider != null)
                    _slider.Dispose();

                SendFreeCoins = (p) => { };
                SendFreeSpins = (p) => { };
                InviteFriendsClicked = () => { };
                FriendsTabClicked = () => { };
                LeaderboardTabClicked = () => { };


                _leadersList.Release();
                _friendsList.Release();
                _friendsBinding.Release();
                _leadersBinding.Release();
                }
            }

        /// <summary>
        /// Ids such as Line4, Title2 and PlaceItem appear under more than one parent. Each lookup
        /// therefore starts from its own parent object, such as the friend options or the
        /// leaderboard list, to get the right instance.
        /// </summary>
        protected override void InitializeComponents()
            {
            base.InitializeComponents();
            closeButton = _sceneObject.FindById<Button>("CloseBtn");
            _page = _sceneObject.FindById<SceneObject>("Page");
            _inviteFriendsBtn = _page.FindById<Button>("InviteFriendsBtn");
            _leaderBoardOptions = _page.FindById<SceneObject>("OptionsLeaderBoard");
            _friendOptions = _page.FindById<SceneObject>("Options");
            _friendsInsetBtn = _page.FindById<Button>("FriendsInsetBtn");
            _leaderBoardInsetBtn = _page.FindById<Button>("LeaderBoardInsetBtn");
            _listLeaderBoard = _leaderBoardOptions.FindById<SceneObject>("ListLeaderBoard");
            _line4 = _friendOptions.FindById<TextSceneObject>("Line4");
            _line3 = _friendOptions.FindById<TextSceneObject>("Line3");
            _title1 = _friendOptions.FindById<TextSceneObject>("Title1");
            _line2 = _friendOptions.FindById<TextSceneObject>("Line2");
            _line0 = _friendOptions.FindById<TextSceneObject>("Line0");
            _title2 = _friendOptions.FindById<TextSceneObject>("Title2");
            _friendsContainer = _friendOptions.FindById<SceneObject>("PlaceItem");
            _title0 = _friendOptions.FindById<TextSceneObject>("Title0");
            _listLeaderBoardLine4 = _listLeaderBoard.FindById<TextSceneObject>("Line4");
            _listLeaderBoardLine3 = _listLeaderBoard.FindById<TextSceneObject>("Line3");
            _listLeaderBoardLine2 = _listLeaderBoard.FindById<TextSceneObject>("Line2");
            _listLeaderBoardTitle2 = _listLeaderBoard.FindById<TextSceneObject>("Title2");
            _leaderBoardContainer = _listLeaderBoard.FindById<SceneObject>("PlaceItem");
            }
        }
    }
