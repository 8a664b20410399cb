/*
 * Binds a list of GiftData models to reusable GiftItem views, each with an avatar loaded from the
 * web. The base class creates items through CreateSceneItem, fills them through SetDataOverride
 * and asks GetUri for each image address. A collect click on any item is raised again as
 * CollectClicked, carrying the gift data mapped to that item.
 */
using System;
using Evtero;
using Evtero.MVC;
using Index = Evtero.MVC.Index;
using Evtero.Content;
using Evtero.SceneV2;
using BrivaRix.Common.Stages.Lobby.Gift;

namespace BrivaRix.Common.Screens.Popups.Gift
{
	public class GiftsBinding : SimpleDataViewBindingWithWebImage<GiftItem, GiftData>
    {
        private readonly IContentManager _contentManager;

		public GiftsBinding(IContentManager contentManager) : base(Static.Game, 5, 1)
        {
            IsAsync = true;
            _contentManager = contentManager;
        }

        protected override void SetDataOverride(GiftItem giftItem, GiftData coupon, Index idx)
        {
            giftItem.SetData(coupon, GetWebImage(idx), idx);
        }

        protected override GiftItem CreateSceneItem()
        {
            var item = new GiftItem(_contentManager);
            item.CollectClicked += delegate(GiftItem.GiftCollectState giftSocialPopupResult)
            {
                // Map is read when the click happens, so the gift reported is the one the item
                // shows at that moment, not the one it held when it was created.
                CollectClicked(Map[item], giftSocialPopupResult);
            };
            return item;
        }

        protected override string GetUri(GiftData model)
        {
            return model.GetAvatarUri(ImageSize);
        }

        /// <summary>
        /// The empty default handler lets the event be raised safely when nobody has subscribed.
        /// </summary>
        public event Action<GiftData, GiftItem.GiftCollectState> CollectClicked = delegate { };
	}
}
