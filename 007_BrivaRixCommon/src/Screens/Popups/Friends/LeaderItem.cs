/*
 * Shows one leaderboard row with a name, a level, an avatar sprite and a place badge whose state
 * depends on the rank. InitializeComponents finds the parts by id, and OnInitialized adds a sprite
 * inside the avatar holder. LeadersBinding then calls SetData for each row to fill these parts in.
 * ImageSize reports what avatar size this row can show.
 */
using BrivaRix.Common.Stages.Lobby.Friends;
using BrivaRix.Common.Utils;

using Evtero;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.SceneV2.Scroll;
using Evtero.Scene;

using Slots.Common;

namespace BrivaRix.Common.Screens.Popups.Friends
    {
    public class LeaderItem : ScrollSceneItem, IWebImageInfoProvider
        {
        public SceneObject _place;
        public TextSceneObject _placeText;
        public TextSceneObject _levelText;
        public TTFSceneObject _nameText;
        public SceneObject _userAva;
        private SpriteSceneObject _spriteSceneObject;

        /// <summary>
        /// State names posted to the place badge. Ranks 1 to 3 each get their own state, and every
        /// other rank uses Other.
        /// </summary>
        private static class PlaceState
            {
            internal static readonly FastString First = FastString.Make("first");
            internal static readonly FastString Second = FastString.Make("second");
            internal static readonly FastString Third = FastString.Make("third");
            internal static readonly FastString Other = FastString.Make("other");
            }

        public Size ImageSize
            {
            // Uses the avatar model's size when it is not zero. Otherwise it falls back to the
            // width and height of the avatar's touchable area.
            get { return !_userAva.Model.Size.IsZero ? _userAva.Model.Size : new Size(_userAva.TouchableArea.Width, _userAva.TouchableArea.Height); }
            }

        public LeaderItem(IContentManager sharedContentManager) : base(sharedContentManager, "scene.Friends.Leader.Item.object") {}

        protected override void OnInitialized()
            {
            base.OnInitialized();

            // The sprite is sized to the holder's touchable area and then added as the holder's
            // child. SetData later only swaps its frame sheet.
            _spriteSceneObject = new SpriteSceneObject(Static.Game, ContentManager);
            _spriteSceneObject.Model.Size = _userAva.TouchableArea.Size;
            _spriteSceneObject.Sprite.DimensionSource = DimensionSource.Frame;
            _userAva.AddChild(_spriteSceneObject);
            }


        public void SetData(ScoreboardEntryData score, SpriteFrameSheet avatarData)
            {
            _nameText.SetTrimmedText(score.Name);
            _levelText.Text = "Level " + score.Level;
            _spriteSceneObject.Sprite.SpriteFrameSheet = avatarData;

            // Places 1 to 3 post their own states and leave the place text as it was. Any other
            // value, including 0, posts Other and writes the number; for example, place 17 shows
            // "17".
            switch (score.Place)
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
                        {
                        _place.PostStateMachineEvent(PlaceState.Other);
                        _placeText.Text = score.Place.ToString();
                        }
                    break;
                }
            }

        /// <summary>
        /// Unlike ImageSize, this returns the model size even when that size is zero.
        /// </summary>
        public Size AvatarSize
            {
            get { return _userAva.Model.Size; }
            }

        /// <summary>
        /// PlaceText is looked up inside Place, and the other parts are looked up from the row's
        /// root object.
        /// </summary>
        protected override void InitializeComponents()
            {
            _place = _sceneObject.FindById<SceneObject>("Place");


            _placeText = _place.FindById<TextSceneObject>("PlaceText");


            _levelText = _sceneObject.FindById<TextSceneObject>("LevelText");


            _nameText = _sceneObject.FindById<TTFSceneObject>("NameText");


            _userAva = _sceneObject.FindById<SceneObject>("UserAva");
            }
        }
    }
