/*
 * Connects leaderboard entries to LeaderItem rows, building each row with the content manager
 * given to the constructor. For each row it passes the entry and the avatar image fetched for that
 * index. Each avatar URI is built from the entry, using the binding's ImageSize.
 */
using BrivaRix.Common.Stages.Lobby.Friends;

using Evtero;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.MVC;

using Slots.Common;

namespace BrivaRix.Common.Screens.Popups.Friends
    {
    public class LeadersBinding : SimpleDataViewBindingWithWebImage<LeaderItem, ScoreboardEntryData>
        {
        private readonly IContentManager _contentManager;

        /// <summary>
        /// The values 6 and 1 go to the base unchanged, and the binding is set to run
        /// asynchronously.
        /// </summary>
        public LeadersBinding(SlotsGame game, IContentManager contentManager) : base(game, 6, 1)
            {
            IsAsync = true;
            _contentManager = contentManager;
            }

        protected override void SetDataOverride(LeaderItem leaderItem, ScoreboardEntryData score, Index idx)
            {
            SpriteFrameSheet avatarData = GetWebImage(idx);

            leaderItem.SetData(score, avatarData);
            }

        protected override LeaderItem CreateSceneItem()
            {
            return new LeaderItem(_contentManager);
            }

        protected override string GetUri(ScoreboardEntryData model)
            {
            return model.GetAvatarUri(ImageSize);
            }
        }
    }
