using BrivaRix.Common.Screens.Contests.Data;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Scroll;
using Evtero.SceneV2.Widgets;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Contests.History
{
    /// <summary>
    /// A past win: the machine, the place, the prize, and the share button while it has not been
    /// shared.
    /// </summary>
    internal class ContestHistoryItem : ScrollSceneItem
    {
        private SceneObject _icon;
        private TextSceneObject _rank;
        private TextSceneObject _prize;
        private Button _share;
        private ContestWinningHistoryItemData _data;

        public ContestHistoryItem(IContentManager contentManager)
            : base(contentManager, "sceneWinHistory.object")
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _icon = _sceneObject.FindById<SceneObject>("ForIcon");
            _rank = _sceneObject.FindById<TextSceneObject>("PlaceText");
            _prize = _sceneObject.FindById<TextSceneObject>("CoinsText");
            _share = _sceneObject.FindById<Button>("ShareBtn");
            _share.Clicked += OnShare;
            Static.SoundManager.Subscribe(_share);
        }

        public void SetData(ContestWinningHistoryItemData data)
        {
            _data = data;
            var button = data.MachineButton;
            if (button != null)
            {
                _icon.SetSingleChild(button);
            }
            _rank.Text = (data.Dto.rank + 1).ToCommaSeparatedString();
            _prize.Text = data.Dto.prize.ToShortenedString();
            _share.Visible = _share.IsTouchable = data.Share != null;
        }

        private void OnShare()
        {
            if (_data != null && _data.Share != null)
            {
                _data.Share();
                _share.Visible = _share.IsTouchable = false;
            }
        }
    }
}
