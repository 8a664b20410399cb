/*
 * Adapts running-contest data to scroll items: CreateSceneItem builds each ContestRunningItem with
 * the shared content manager, and SetDataOverride hands an entry's data straight to that item,
 * ignoring the index.
 */
using BrivaRix.Common.Screens.Contests.Data;
using BrivaRix.Common.Screens.Popups;
using Evtero.Content;
using Evtero.MVC;

namespace BrivaRix.Common.Screens.Contests.Running
{
    internal class ContestRunningBinding : SimpleDataViewBinding<ContestRunningItem, ContestRunningItemData>
    {
        /// <summary>
        /// Stored only so that each new item receives it.
        /// </summary>
        private readonly IContentManager _contentManager;

        public ContestRunningBinding(IContentManager contentManager)
        {
            _contentManager = contentManager;
        }

        protected override void SetDataOverride(ContestRunningItem sceneItem, ContestRunningItemData data, Index index)
        {
            sceneItem.SetData(data);
        }

        protected override ContestRunningItem CreateSceneItem()
        {
            return new ContestRunningItem(_contentManager);
        }
    }
}
