/*
 * Shows a popup explaining a social connect offer, with a horizontally scrollable slider and a
 * connect button that closes with ConnectToSocial. InitializeComponents resolves the named
 * children. OnInitialized then wires the button and builds the slider content from a second scene
 * file, wrapping it in a ScrollArea sized to the Slider placeholder. SetBonus switches the button
 * between its plain and bonus states.
 */
using System;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups
{
    [SceneResource("Popups/sceneWhy.object", ScreenConstructor.SharedCM)]
    public class WhyPopup : Popup<WhyPopupResult>
    {
        private Button _closeBtn;
        private SceneObject _slider;
        private Button _fConnectBtn;
        private TextSceneObject _titleText;
        private TextSceneObject _bonus;
        private TextSceneObject _ftext;
        private TextSceneObject _btnName;

        public WhyPopup(IContentManager popupContentManager) : base(popupContentManager, "sceneWhy.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            _soundManager.Subscribe(_fConnectBtn);
            _fConnectBtn.Clicked += ConnectBtnOnClicked;

            var sceneResource = _contentManager.Load<SceneResource>("sceneWhySlider.object");
            var slider = _sceneBuilder.BuildSceneObject<SceneObject>("root".Make(), sceneResource);
            // The slider content takes the size of its touchable area, so its model size matches
            // the area that receives touches.
            slider.Model.Size = slider.TouchableArea.Size;

            var scrollArea = new Widgets.ScrollArea(Static.Game, _contentManager);
            scrollArea.Model.Size = _slider.TouchableArea.Size;
            scrollArea.IsTouchable = true;
            scrollArea.ScrollDirection = Widgets.ScrollArea.ScrollFlags.Horizontal;
            // The touch rectangle starts at the scroll area's own origin and covers its full size,
            // which matches the placeholder.
            scrollArea.TouchableArea = new Rectangle(0, 0, scrollArea.Model.Size.Width, scrollArea.Model.Size.Height);
            scrollArea.Container.AddChild(slider);
            // The content goes inside the scroll container, and the scroll area goes inside the
            // Slider placeholder.
            _slider.AddChild(scrollArea);
        }

        private void ConnectBtnOnClicked()
        {
            DoClose(WhyPopupResult.ConnectToSocial);
        }

        public void SetBonus(long facebookRewardCoins)
        {
            // Only a positive amount shows bonus text and the "up2" button state; for example,
            // 2500 gives "+ $", then the formatted 2500, then " Bonus". Zero or a negative amount
            // posts "up" and leaves the bonus text unchanged.
            if (facebookRewardCoins > 0)
            {
                _bonus.Text = string.Format("+ ${0} Bonus", facebookRewardCoins.ToCommaSeparatedString());
                _fConnectBtn.PostStateMachineEvent(FacebookButtonState.WithBonus);
            }
            else
            {
                _fConnectBtn.PostStateMachineEvent(FacebookButtonState.Normal);
            }
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _closeBtn = _sceneObject.FindById<Button>("CloseBtn".Make());
            _slider = _sceneObject.FindById<SceneObject>("Slider".Make());
            _fConnectBtn = _sceneObject.FindById<Button>("FConnectBtn".Make());
            _titleText = _sceneObject.FindById<TextSceneObject>("TitleText".Make());
            _bonus = _fConnectBtn.FindById<TextSceneObject>("bonus".Make());
            _ftext = _fConnectBtn.FindById<TextSceneObject>("Ftext".Make());
            _btnName = _fConnectBtn.FindById<TextSceneObject>("BtnName".Make());
        }

        private static class FacebookButtonState
        {
            public static readonly FastString Normal = FastString.Make("up");
            public static readonly FastString WithBonus = FastString.Make("up2");
        }

    }
}
