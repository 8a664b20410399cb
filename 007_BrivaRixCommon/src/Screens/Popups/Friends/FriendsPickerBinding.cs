/*
 * Binds a list of checkbox-wrapped social network friends to FriendsPickerItem rows whose avatars
 * are loaded from the web. GetUri asks each friend for an avatar URI sized to ImageSize.
 * SetDataOverride fetches the image for the row's index and hands it to the item with the model.
 * CheckboxItem wraps any value with a settable IsChecked flag, which the row's checkbox writes
 * back to.
 */
using System;
using Evtero;
using Evtero.Audio;
using Evtero.Content;
using Evtero.MVC;
using Index = Evtero.MVC.Index;
using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;
using Evtero.Graphics;
using BrivaRix.Common.Utils;

namespace BrivaRix.Common.Screens.Popups.Friends
{
    public class FriendsPickerBinding : SimpleDataViewBindingWithWebImage<FriendsPickerItem, CheckboxItem<SocialNetworkFriend>>
    {
        private readonly IContentManager _contentManager;

        public FriendsPickerBinding(SlotsGame game, IContentManager contentManager)
            : base(game, 4, 2)
        {
            // Marks the binding as asynchronous on the base class.
            IsAsync = true;
            _contentManager = contentManager;
        }

        protected override void SetDataOverride(FriendsPickerItem friendItem, CheckboxItem<SocialNetworkFriend> score,
                                                Index idx)
        {
            var spriteFrameSheet = GetWebImage(idx);
            friendItem.SetData(score, spriteFrameSheet, idx);
        }

        protected override FriendsPickerItem CreateSceneItem()
        {
            return new FriendsPickerItem(_contentManager);
        }

        protected override string GetUri(CheckboxItem<SocialNetworkFriend> model)
        {
            return model.Data.GetAvatarUri(ImageSize);
        }
    }

    public class CheckboxItem<T>
    {
        /// <summary>
        /// IsChecked starts false, so every wrapped friend begins unselected.
        /// </summary>
        public CheckboxItem(T item)
        {
            Data = item;
        }
        public bool IsChecked { get; set; }

        public T Data { get; set; }
    }
}
