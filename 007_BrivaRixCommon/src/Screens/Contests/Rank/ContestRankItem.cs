/*
 * A leaderboard row that shows a participant's name, points, prize, avatar and place badge, and
 * opens or closes when its button is clicked. The open state lives both in the item and in the
 * bound ContestRankItemData, so a recycled row follows whichever data it shows. SetData moves a
 * weak OpenedChanged subscription to the new data, and ToggleState and OnOpenedChanged both end in
 * UpdateState. UpdateState posts a state-machine event built from open or closed and from whether
 * the row is the player. The place badge has its own states: places 1 to 3 get their own, and any
 * other place gets Silver, or Gold for the player.
 */
using System;
using Evtero;
using Evtero.Content;
using Evtero.SceneV2.Scroll;
using Evtero.Graphics;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Utils;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using BrivaRix.Common.Screens.Contests.Data;


namespace BrivaRix.Common.Screens.Contests.Rank
{
    internal class ContestRankItem : ScrollSceneItem, IWebImageInfoProvider
    {
        private enum State
        {
            [Value("open")]
            Opened,//opened
            [Value("close")]
            Closed,//closed
        }

        /// <summary>
        /// GetRankState relies on this order: First, Second and Third are 0 to 2, so place - 1
        /// casts onto them, and Silver and Gold come after Third, so "&gt;= Silver" picks out every
        /// non-podium state.
        /// </summary>
        private enum RankState
        {
            [Value("first")]
            First,
            [Value("second")]
            Second,
            [Value("third")]
            Third,
            [Value("other")]
            Silver,
            [Value("other2")]
            Gold,
        }

        private State _state;
        private TTFSceneObject _name;
        private TextSceneObject _points;
        private TextSceneObject _coins;
        private TextSceneObject _rank;
        private SceneObject _avatar;
        /// <summary>
        /// Starts false, and SetData resets the open state only when this flag changes.
        /// </summary>
        private bool _isPlayer;

        private SceneObject _placeSceneObject;
        private NinePatchSceneObject _rankBg;
        /// <summary>
        /// The badge's designed width, which later serves as its minimum width.
        /// </summary>
        private int _rankBgSize;
        private ContestRankItemData _model;
        /// <summary>
        /// Kept so the next SetData can remove exactly the handler this one added.
        /// </summary>
        private Action<ContestRankItemData> _openedChangedHandler;

        public Size ImageSize
        {
            get { return _avatar.Model.Size; }
        }

        public ContestRankItem(IContentManager contentManager)
            : base(contentManager, "senePlayer.object")
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            if (_model != null)
                UpdateState();

            var playerBtn = _sceneObject.FindById<Button>("PlayerBtn");
            playerBtn.Clicked += ToggleState;
            Static.SoundManager.Subscribe(playerBtn);

            _name = _sceneObject.FindById<TTFSceneObject>("NameText");
            _points = _sceneObject.FindById<TextSceneObject>("PtsText");
            _coins = _sceneObject.FindById<TextSceneObject>("CoinsText");
            _avatar = _sceneObject.FindById<SceneObject>("ForFoto");
            _placeSceneObject = _sceneObject.FindById<SceneObject>("PlaceTable");
            _rank = _placeSceneObject.FindById<TextSceneObject>("LevelText");
            _rankBg = _placeSceneObject.FindById<NinePatchSceneObject>("BgPlace");
            _rankBgSize = _rankBg.Model.Size.Width;

            _rank.TextLineRenderer.DimensionSource = DimensionSource.Frame;
            _rank.TextLineRenderer.DimensionSourceScale = DimensionSourceScale.Both;
            _rank.TextLineRenderer.Clip = false;

            // Every initialization starts the row closed.
            _state = State.Closed;
        }

        private void ToggleState()
        {
            _state = _state == State.Closed ? State.Opened : State.Closed;
            // The new state is written into the data, so it is still there when the data is shown
            // by another row.
            _model.IsOpened = _state == State.Opened;
            UpdateState();
        }

        private void UpdateState()
        {
            // The event name comes from GetState, so it depends on both _state and _isPlayer.
            _sceneObject.PostStateMachineEvent(GetState());

            // The row size is read only after the state event is posted, copied from the first
            // component of the first detached wrapped scene object.
            var detachedSceneObject = (SceneObject)_wrappedDetachedSceneObjects[0].Components.All[0];
            _sceneObject.Model.Size = detachedSceneObject.Model.Size;

            // The badge state is recomputed here because _isPlayer may have changed which of
            // Silver or Gold applies.
            _placeSceneObject.PostStateMachineEvent(GetRankState(_model.Rank));
        }

        public void SetData(ContestRankItemData data, SpriteFrameSheet avatar)
        {
            // The row shown before no longer drives this item.
            if (_model != null)
                _model.OpenedChanged -= _openedChangedHandler;
            _model = data;
            // The item's current open state is written into the new data before this item
            // subscribes to that data's changes.
            _model.IsOpened = _state == State.Opened;

            {
                // The weak handler lets the data raise OpenedChanged without keeping this item
                // alive; the unsubscribe delegate removes it, as the next SetData does.
                var weakEventHandler = new WeakEventHandler<ContestRankItemData, ContestRankItem, ContestRankItemData>(_model, this, OnOpenedChanged, (itemData, action) => itemData.OpenedChanged -= action);
                _openedChangedHandler = weakEventHandler;
                _model.OpenedChanged += _openedChangedHandler;
            }

            _name.Text = data.Name;
            _points.Text = data.Points.ToCommaSeparatedString() + " PTS";
            _coins.Text = data.Prize.ToShortenedString(3, 1, "F1");

            // Clears the avatar slot before one of the branches below assigns the new picture.
            BultinAvatarLoader.AssignSprite(_avatar, null);

            var rankState = GetRankState(data.Rank);
            _rank.Text =  data.Rank.ToCommaSeparatedString();
            // The number shows only outside the podium: place 7 gives Silver or Gold and the
            // number is visible, while place 2 gives Second and the text is hidden.
            _rank.Visible = rankState >= RankState.Silver;


            // Ranks of 0 or below hide the badge entirely.
            _placeSceneObject.Visible = data.Rank > 0;
            // The event is posted only once the badge is initialized.
            if (_placeSceneObject.IsInitialized)
                _placeSceneObject.PostStateMachineEvent(rankState);


            if (_rankBg != null)
            {
                _rank.TextLineRenderer.DimensionSource = DimensionSource.Frame;
                var textSize = _rank.TextLineRenderer.TextSize;
                // With text 50 wide at scale 1 the extension is 10, giving 60; if the designed
                // width is 80, the badge stays 80 and the origin x becomes (80 - 50) / 2 = 15,
                // which centres the text.
                var textWidth = (int)Math.Ceiling(textSize.Width * _rank.Model.Scale.X);
                var extendWidth = (int)(textWidth * 0.2f);
                var width = Math.Max(textWidth + extendWidth, _rankBgSize);
                _rankBg.Model.Size = new Size(width, _rankBg.Model.Size.Height);
                _rank.Model.Origin = new Vector2D((width - textWidth) * 0.5f, _rank.Model.Origin.Y);
            }

            var isStandalonePlayer = data.IsStandalonePlayer;
            // Rows that are not standalone players use the downloaded sheet, which can be null
            // while the cache is not ready; standalone players use a built-in avatar by index.
            if (!isStandalonePlayer)
            {
                var sceneObject = new SpriteSceneObject(_sceneObject.Game, _sceneObject.ContentManager);
                sceneObject.Sprite.SpriteFrameSheet = avatar;
                BultinAvatarLoader.AssignSprite(_avatar, sceneObject);
            }
            else
            {
                BultinAvatarLoader.AssingBultinAvatar(_avatar, data.BuiltinAvatarIndex, true);
            }

            // When the row switches between player and non-player, the state names change, so the
            // row is closed through the data and then refreshed.
            if (_isPlayer != data.IsPlayer)
            {
                _isPlayer = data.IsPlayer;
                _model.SetOpened(false);
                UpdateState();
            }
        }

        /// <summary>
        /// The first argument is not used; the state always follows the data's IsOpened.
        /// </summary>
        private void OnOpenedChanged(ContestRankItem contestRankItem, ContestRankItemData data)
        {
            _state = data.IsOpened ? State.Opened : State.Closed;
            UpdateState();
        }

        private string GetState()
        {
            // Player rows use the "2" variants of the open and close events.
            if (_state == State.Opened)
                return _isPlayer ? "open2" : "open";

            return _isPlayer ? "close2" : "close";
        }

        private RankState GetRankState(int place)
        {
            // Place 2 gives Second, while place 0 or 5 falls through to Silver, or to Gold for the
            // player.
            if (place > 0 && place < 4)
                return (RankState)(place - 1);

            return _isPlayer ? RankState.Gold : RankState.Silver;
        }
    }
}
