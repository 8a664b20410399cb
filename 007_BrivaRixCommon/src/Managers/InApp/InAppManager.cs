/*
 * Supplies in-app messages from the lobby service, filtered and ordered for display, and tracks
 * which ones have been shown. Messages shown since the last authentication change are held in
 * memory. Mystery gift ids are also saved to key-value storage, so they stay hidden across
 * sessions. UpdateMarketingArea picks a separate marketing message from a list the caller passes
 * in, for example one from GetInAppsAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrivaRix.Common.DeveloperTools;
using BrivaRix.Common.Stages;
using Slots.Common;
using Slots.Common.Events;
using NLog;
using BrivaRix.Common.Screens.Popups;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.InApp;
using System.Collections.ObjectModel;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Screens.Lobby;
using System.Runtime.CompilerServices;

#pragma warning disable 1591 // no comments warning
namespace BrivaRix.Common.Managers.InApp
{
    public class InAppManager : IListener<AuthenticationStateChangedEvent>, IInAppManager
    {
        private const string InAppIgnoreListKey = "InappIgnoreList";

        private readonly LobbyService _lobbyService;
        private readonly IKeyValueStorage _keyValueStorage;

        /// <summary>
        /// Reloaded from storage on each GetInAppsAsync call and written back in full by
        /// AddToInAppIgnoreList.
        /// </summary>
        private List<int> _inAppIgnoreList = new List<int>();

        private MessageItem _marketingArea;

        private readonly List<int> _alreadyDisplayedInApps = new List<int>();

        public InAppManager(LobbyService lobbyService, IKeyValueStorage keyValueStorage)
        {
            _lobbyService = lobbyService;
            _keyValueStorage = keyValueStorage;
        }

        public virtual async Task<IReadOnlyCollection<MessageItem>> GetInAppsAsync()
        {
            // Falls back to an empty list when the stored value is null, so the Contains checks
            // below never see null.
            _inAppIgnoreList = _keyValueStorage.Get<List<int>>(InAppIgnoreListKey, new List<int>()) ?? new List<int>();
            var response = await _lobbyService.GetInAppMessagesAsync();
            IEnumerable<MessageItem> result = response.messages
                .Where(msg => msg.Status == MessageItem.MessageStatus.Active &&
                              !_alreadyDisplayedInApps.Contains(msg.messageId) && 
                              !_inAppIgnoreList.Contains(msg.messageId)
                    )
                    .OrderBy(msg => msg.Type, new MessageTypeComparer());

            var messageItems = new ReadOnlyCollection<MessageItem>(result.ToList());

            return messageItems;
        }

        #region MessageTypeComparer

        /// <summary>
        /// Ranks types by their index in _priorityList. A type missing from the list gets IndexOf
        /// -1, so it sorts ahead of Mysterygift (index 0).
        /// </summary>
        private class MessageTypeComparer : IComparer<MessageItem.MessageType>
        {
            private readonly List<MessageItem.MessageType> _priorityList = new List<MessageItem.MessageType>
            {
                MessageItem.MessageType.Mysterygift,
                MessageItem.MessageType.Promotional,
                MessageItem.MessageType.Regular,
                default(MessageItem.MessageType)
            };

            public int Compare(MessageItem.MessageType x, MessageItem.MessageType y)
            {
                return _priorityList.IndexOf(x).CompareTo(_priorityList.IndexOf(y));
            }
        }

        #endregion

        /// <summary>
        /// Any authentication change clears the session history, so messages shown earlier can
        /// appear again. The persisted ignore list is left as it is.
        /// </summary>
        void IListener<AuthenticationStateChangedEvent>.Handle(AuthenticationStateChangedEvent message)
        {
            _alreadyDisplayedInApps.Clear();
        }

        /// <summary>
        /// Returns true only when the chosen marketing message differs, by !=, from the previous
        /// one. On a failure, including a null collection, the error is logged and false is
        /// returned, except in dev mode, where it is rethrown.
        /// </summary>
        public virtual bool UpdateMarketingArea(IReadOnlyCollection<MessageItem> messages)
        {
            try
            {
                var oldValue = _marketingArea;
                _marketingArea = null;
                var messageItems = messages.Where(it => it.Type == MessageItem.MessageType.Marketing);
                if (messageItems.Count() > 0)
                {
                    // Only the first marketing message in collection order is kept.
                    _marketingArea = messageItems.First();
                }
                return _marketingArea != oldValue;
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().ErrorException("Can't update marketing area", e);
                if (Dev.Instance.IsDevMode)
                {
                    throw e;
                }
                return false;
            }
        }

        public void HandleInAppShow(MessageItem message)
        {
            // Mystery gifts are hidden for good through storage, while every other shown message
            // is hidden only until the next authentication change.
            if (message.Type == MessageItem.MessageType.Mysterygift)
            {
                AddToInAppIgnoreList(message.messageId);
            }
            _alreadyDisplayedInApps.Add(message.messageId);
        }

        private void AddToInAppIgnoreList(int messageId)
        {
            _inAppIgnoreList.Add(messageId);
            // Saves the whole list under one key, replacing the stored value.
            _keyValueStorage.Put(InAppIgnoreListKey, _inAppIgnoreList);
        }

        public MessageItem MarketingArea
        {
            get { return _marketingArea; }
        }
    }
}
