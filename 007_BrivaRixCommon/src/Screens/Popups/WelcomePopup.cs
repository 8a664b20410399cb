/*
 * Popup that shows a welcome coin bonus and closes with no result when its collect button is
 * pressed. It is built from scene.object in the Popups/Welcome folder.
 */
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups
{
    [SceneResource("Popups/Welcome/scene.object", ScreenConstructor.SelfCreatedCM)]
    public class WelcomePopup : Popup<Unit>
    {
        private Button _collectBtn;
        private TextSceneObject _coins;

        public WelcomePopup() : base("Popups/Welcome", "scene.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_collectBtn);
            _collectBtn.Clicked += CollectBtnOnClicked;
        }

        /// <summary>
        /// This overload does nothing, so the coin text stays as the scene supplies it.
        /// </summary>
        public void Init()
        {
        }

        private void CollectBtnOnClicked()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// The bonus is formatted by ToCommaSeparatedString, and this relies on
        /// InitializeComponents having set _coins.
        /// </summary>
        public void Init(double welcomeBonus)
        {
            _coins.Text = welcomeBonus.ToCommaSeparatedString();
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _collectBtn = _sceneObject.FindById<Button>("CollectBtn".Make());
            _coins = _sceneObject.FindById<TextSceneObject>("Coins".Make());
        }
    }
}
