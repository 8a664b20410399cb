using Evtero;
using Evtero.Content;
using Evtero.Events;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    [SceneResource("Popups/sceneTotalRewards.object", ScreenConstructor.SharedCM)]
    public class TotalRewardPopup : Popup<Unit>
    {
        private TextSceneObject _titleText1;
        private TextSceneObject _titleText0;
        private TextSceneObject _line3;
        private TextSceneObject _line2;
        private TextSceneObject _line1;
        private TextSceneObject _line0;
        private Button _okBtn;
        private Button _closeBtn;
        private TextSceneObject _btnName;

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Hooks the OK button to the sound manager before wiring its close handler.
            _soundManager.Subscribe(_okBtn);
            _okBtn.Clicked += () => DoClose(Unit.Nothing);
        }

        public TotalRewardPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneTotalRewards.object")
        {
        }

        

        protected override void InitializeComponents()
        {
            // Looks up two titles, four lines, the OK and close buttons, and the OK caption. Only
            // the OK button is wired in OnInitialized.
            base.InitializeComponents();

            _titleText1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText1"));
            _titleText0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText0"));
            _line3 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line3"));
            _line2 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line2"));
            _line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
            _line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            _okBtn = _sceneObject.FindById<Button>(FastString.Make("OkBtn"));
            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
            // The caption is searched inside the OK button rather than the whole scene.
            _btnName = _okBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
        }
    }
}
