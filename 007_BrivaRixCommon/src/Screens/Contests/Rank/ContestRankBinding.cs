/*
 * Binds ContestRankItemData to ContestRankItem rows. Each row gets the avatar that the web-image
 * base class cached for its index. The base gets each avatar's URI from the data, asked for at the
 * row's image size.
 */
using BrivaRix.Common.Screens.Popups;
using Evtero.Content;
using Evtero.Graphics;
using Slots.Common;
using BrivaRix.Common.Screens.Contests.Data;
using Evtero.MVC;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Contests.Rank
{
    internal class ContestRankBinding : SimpleDataViewBindingWithWebImage<ContestRankItem, ContestRankItemData>
    {
        private readonly IContentManager _contentManager;

        /// <summary>
        /// The base uses 3 rows on screen and 1 column to lay out its image cache.
        /// </summary>
        public ContestRankBinding(IContentManager contentManager) : base(Static.Game, 3, 1)
        {
            _contentManager = contentManager;
        }

        protected override void SetDataOverride(ContestRankItem sceneItem, ContestRankItemData data, Index index)
        {
            sceneItem.SetData(data, GetWebImage(index));
        }

        protected override ContestRankItem CreateSceneItem()
        {
            return new ContestRankItem(_contentManager);
        }

        protected override string GetUri(ContestRankItemData model)
        {
            return model.GetAvatarUri(ImageSize);
        }
    }
}
