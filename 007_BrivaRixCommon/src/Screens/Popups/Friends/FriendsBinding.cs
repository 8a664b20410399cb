/*
 * Binds scoreboard entries to friend list items and passes their send-coins and send-spins clicks
 * on as events that carry the entry's data. Items are created by CreateSceneItem and filled by
 * SetDataOverride, which also records which entry each item currently shows.
 */
using System;
using Evtero;
using Evtero.Content;
using Evtero.MVC;
using Index = Evtero.MVC.Index;
using BrivaRix.Common.Stages.Lobby.Friends;
using System.Collections.Generic;
using Slots.Common;

namespace BrivaRix.Common.Screens.Popups.Friends
{
    public class FriendsBinding : SimpleDataViewBindingWithWebImage<FriendsItem, ScoreboardEntryData>
    {
        private readonly IContentManager _contentManager;
        /// <summary>
        /// Because an item may be filled again with a different entry, the map keeps the latest
        /// one, so a click reports the entry on screen. A click on an item that has never been
        /// filled would throw when the map lookup fails.
        /// </summary>
        private readonly Dictionary<FriendsItem, ScoreboardEntryData> _dataMap = new Dictionary<FriendsItem, ScoreboardEntryData>();

        public event Action<ScoreboardEntryData> SendCoinsClick = e => { };
        public event Action<ScoreboardEntryData> SendSpinsClick = e => { };

        public FriendsBinding(SlotsGame game, IContentManager contentManager)
            : base(game, 6, 1)
        {
            // Marks the binding as asynchronous in the base class.
            IsAsync = true;

            _contentManager = contentManager;
        }

        protected override void SetDataOverride(FriendsItem friendItem, ScoreboardEntryData score, Index idx)
        {
            _dataMap[friendItem] = score;
            friendItem.SetData(score, GetWebImage(idx));
        }
        
        protected override FriendsItem CreateSceneItem()
        {
            var friendsItem = new FriendsItem(_contentManager);
            friendsItem.SendCoinsClick += obj => SendCoinsClick(_dataMap[obj]);
            friendsItem.SendSpinsClick += obj => SendSpinsClick(_dataMap[obj]);
            return friendsItem;
        }

        protected override string GetUri(ScoreboardEntryData model)
        {
            // The avatar address is built for the image size set in the base class.
            return model.GetAvatarUri(ImageSize);
        }
    }
}
