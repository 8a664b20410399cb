/*
 * Binds top-three contest entries to scroll items that show a downloaded avatar. GetUri asks each
 * entry for its avatar address at ImageSize. SetDataOverride passes the entry, together with the
 * web image fetched for its index, to the item's SetData. Items are created with the stored
 * content manager, while the base receives the game instance.
 */
using BrivaRix.Common.Screens.Contests.Data;
using BrivaRix.Common.Screens.Popups;
using Evtero;
using Evtero.Content;
using Evtero.MVC;

namespace BrivaRix.Common.Screens.Contests.Top3
{
    internal class ContestTop3Binding : SimpleDataViewBindingWithWebImage<ContestTop3Item, ContestTop3ItemData>
    {
        private readonly IContentManager _contentManager;

        public ContestTop3Binding(IContentManager contentManager)
            : base(Static.Game, 3, 1)
        {
            _contentManager = contentManager;
        }

        protected override void SetDataOverride(ContestTop3Item sceneItem, ContestTop3ItemData data, Index index)
        {
            sceneItem.SetData(data, GetWebImage(index));
        }

        protected override ContestTop3Item CreateSceneItem()
        {
            return new ContestTop3Item(_contentManager);
        }

        protected override string GetUri(ContestTop3ItemData model)
        {
            return model.GetAvatarUri(ImageSize);
        }
    }
}
