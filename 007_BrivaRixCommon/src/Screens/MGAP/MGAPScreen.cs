using System;
using System.Collections.Generic;
using System.Linq;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby.Model.Messages;

namespace BrivaRix.Common.Screens.MGAP
{
    /// <summary>
    /// The mini game after a purchase: a board of closed boxes ("Item"), each with a "Value" text.
    /// The first box the player touches raises OnItemClicked; the server's answer opens it with the
    /// reward won and the other boxes with the rest, and AllAnimationEnded follows once the player
    /// has had time to see them.
    /// </summary>
    public class MGAPScreen : Screen
    {
        private const int ShowWinMilliseconds = 2000;

        private static class ItemState
        {
            internal static readonly FastString Closed = FastString.Make("closed");
            internal static readonly FastString Opened = FastString.Make("opened");
            internal static readonly FastString Won = FastString.Make("won");
        }

        private List<Button> _items;
        private int _clickedItem = -1;

        public event Action OnItemClicked;

        public event Action AllAnimationEnded;

        public MGAPScreen(IHierarchicContentManager commonContentManager, UserSettings userSettings, FeaturesChecker.FeaturesChecker featuresChecker)
            : base("MGAP", "scene.object", commonContentManager)
        {
        }

        /// <summary>
        /// Closes every box and lets the player pick one.
        /// </summary>
        public void Initialize()
        {
            _clickedItem = -1;
            foreach (var item in _items)
            {
                item.IsTouchable = true;
                item.FindById<TextSceneObject>(FastString.Make("Value")).Text = string.Empty;
                item.PostStateMachineEvent(ItemState.Closed);
            }
        }

        /// <summary>
        /// Opens the box picked with the reward won, and the other boxes, in order, with the other
        /// rewards.
        /// </summary>
        public async void OnShowWinAnim(CollectMGapMessage response)
        {
            var picked = _clickedItem < 0 ? 0 : _clickedItem;
            var others = response.rewards.Where((reward, index) => index != response.winRewardIndex).GetEnumerator();
            for (int i = 0; i < _items.Count; i++)
            {
                MGapReward reward;
                if (i == picked)
                {
                    reward = response.rewards[response.winRewardIndex];
                }
                else
                {
                    reward = others.MoveNext() ? others.Current : null;
                }
                var item = _items[i];
                item.FindById<TextSceneObject>(FastString.Make("Value")).Text = reward != null ? reward.rewardValue : string.Empty;
                item.PostStateMachineEvent(i == picked ? ItemState.Won : ItemState.Opened);
            }

            await GameTimer.Wait(ShowWinMilliseconds);
            var ended = AllAnimationEnded;
            if (ended != null)
            {
                ended();
            }
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            for (int i = 0; i < _items.Count; i++)
            {
                var index = i;
                _soundManager.Subscribe(_items[i]);
                _items[i].Clicked += () => ItemClicked(index);
            }
        }

        private void ItemClicked(int index)
        {
            if (_clickedItem >= 0)
            {
                return;
            }
            _clickedItem = index;
            foreach (var item in _items)
            {
                item.IsTouchable = false;
            }
            var clicked = OnItemClicked;
            if (clicked != null)
            {
                clicked();
            }
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _items = _sceneObject.FindAllById<Button>(FastString.Make("Item")).ToList();
        }
    }
}
