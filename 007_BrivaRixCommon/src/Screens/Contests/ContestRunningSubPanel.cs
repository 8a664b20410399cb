using BrivaRix.Common.Screens.Contests.Data;
using BrivaRix.Common.Screens.Contests.Rank;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Contests
{
    /// <summary>
    /// The standings around the player, as a list the size of the panel's place for it.
    /// </summary>
    internal class ContestRunningSubPanel : ContestSubPanel
    {
        private readonly SceneObject _sceneObject;
        private readonly ContestRankBinding _binding;
        private readonly TableView _list;

        public ContestRunningSubPanel(IContentManager contentManager, Size size)
        {
            _sceneObject = new SceneObject(Static.Game, contentManager);
            _sceneObject.Model.Size = size;
            _binding = new ContestRankBinding(contentManager);
            _list = UIUtils.CreateList(_binding, size);
            _sceneObject.AddChild(_list);
        }

        public override SceneObject SceneObject
        {
            get { return _sceneObject; }
        }

        public override void Init(ContestInfo contest)
        {
            Update(contest);
        }

        public override void Update(ContestInfo contest)
        {
            _list.DataModel = new SimpleListModel<ContestRankItemData>(contest.Rank);
        }

        public override void Dispose()
        {
            base.Dispose();
            _binding.Dispose();
        }
    }
}
