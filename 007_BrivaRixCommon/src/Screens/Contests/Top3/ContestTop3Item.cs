/*
 * Displays one top-three contest entry: avatar, name, score, prize and a cup whose state follows
 * the rank. SetData first resets the avatar slot. It then fills the slot either with a sprite
 * built from the supplied web image or with a built-in avatar chosen by index. Finally it sets the
 * texts and posts the cup state as a state machine event. ImageSize exposes the avatar slot's
 * model size.
 */
using Slots.Common.Helpers;
using BrivaRix.Common.Screens.Contests.Data;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.SceneV2.Scroll;
using Evtero.Graphics;
using Evtero.Scene;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Contests.Top3
{
    internal class ContestTop3Item : ScrollSceneItem, IWebImageInfoProvider
    {
        public Size ImageSize { get { return _avatar.Model.Size; } }

        #region CupState enum

        /// <summary>
        /// Each member carries a string through the Value attribute, and the rank cast below
        /// selects the member.
        /// </summary>
        private enum CupState
        {
            [Value("first")]
            First = 1,
            [Value("second")]
            Second = 2,
            [Value("third")]
            Third = 3,
            [Value("hide")]
            Hide = 4,
        }

        #endregion

        private SceneObject _avatar;
        private TTFSceneObject _name;
        private TextSceneObject _score, _prize;
        private SceneObject _cup;

        /// <summary>
        /// The item's scene; null before Initialize.
        /// </summary>
        public SceneObject SceneObject
        {
            get { return _sceneObject; }
        }

        public ContestTop3Item(IContentManager contentManager)
            : base(contentManager, "sceneExpandAllPrizesItem.object")
        {

        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // These lookups must run before SetData or ImageSize, because both dereference these
            // fields.
            _avatar = _sceneObject.FindById<SceneObject>("ForFoto");
            _name = _sceneObject.FindById<TTFSceneObject>("NameText");
            _score = _sceneObject.FindById<TextSceneObject>("ScoreText");
            _prize = _sceneObject.FindById<TextSceneObject>("PrizeText");
            _cup = _sceneObject.FindById<SceneObject>("Cup");
        }

        public void SetData(ContestTop3ItemData data, SpriteFrameSheet sprite)
        {
            // Clears the slot first, so a previous avatar doesn't remain before either branch
            // assigns a new one.
            BultinAvatarLoader.AssignSprite(_avatar, null);
            if (!data.IsStandalonePlayer)
            {
                // Each call wraps the sheet from the binding's GetWebImage in a fresh sprite
                // object.
                var avatarObject = new SpriteSceneObject(_sceneObject.Game, _sceneObject.ContentManager);
                avatarObject.Sprite.SpriteFrameSheet = sprite;
                BultinAvatarLoader.AssignSprite(_avatar, avatarObject);
            }
            else
            {
                _avatar.AssingBultinAvatar(data.BultinAvatarIndex);
            }

            _name.Text = data.Name;
            _score.Text = data.Score.ToShortenedString();
            _prize.Text = data.Prize.ToShortenedString();
            // Ranks below 4 keep their value, so rank 2 becomes Second; rank 4 or higher, such as
            // 9, becomes Hide.
            var cupState = (CupState)(data.Rank < 4 ? data.Rank : 4);
            _cup.PostStateMachineEvent(cupState);
        }
    }
}
