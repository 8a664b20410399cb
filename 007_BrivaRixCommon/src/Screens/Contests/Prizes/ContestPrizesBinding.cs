/*
 * Binds a list of prize amounts to ContestPrizeItem rows and creates each row with the shared
 * content manager.
 */
using BrivaRix.Common.Screens.Popups;
using Evtero.Content;
using Evtero.MVC;
using Evtero.Scene;

namespace BrivaRix.Common.Screens.Contests.Prizes
{
    internal class ContestPrizesBinding : SimpleDataViewBinding<ContestPrizeItem, double>
    {
        private readonly IContentManager _contentManager;

        public ContestPrizesBinding(IContentManager contentManager)
        {
            _contentManager = contentManager;
        }

        protected override void SetDataOverride(ContestPrizeItem sceneItem, double data, Index index)
        {
            // Row is zero-based and places start at 1, so row 0 shows place 1.
            sceneItem.SetData(index.Row + 1, data);
        }

        protected override ContestPrizeItem CreateSceneItem()
        {
            return new ContestPrizeItem(_contentManager);
        }
    }
}
