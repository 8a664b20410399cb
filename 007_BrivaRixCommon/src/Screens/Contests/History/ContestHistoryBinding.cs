using BrivaRix.Common.Screens.Contests.Data;
using BrivaRix.Common.Screens.Popups;
using Evtero.Content;
using Evtero.MVC;

namespace BrivaRix.Common.Screens.Contests.History
{
    /// <summary>
    /// The rows of the player's past contest wins.
    /// </summary>
    internal class ContestHistoryBinding : SimpleDataViewBinding<ContestHistoryItem, ContestWinningHistoryItemData>
    {
        private readonly IContentManager _contentManager;

        public ContestHistoryBinding(IContentManager contentManager)
        {
            _contentManager = contentManager;
        }

        protected override void SetDataOverride(ContestHistoryItem sceneItem, ContestWinningHistoryItemData data, Index index)
        {
            sceneItem.SetData(data);
        }

        protected override ContestHistoryItem CreateSceneItem()
        {
            return new ContestHistoryItem(_contentManager);
        }
    }
}
