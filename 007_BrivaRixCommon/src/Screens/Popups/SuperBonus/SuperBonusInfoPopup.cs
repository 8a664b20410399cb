/*
 * Shows the super-bonus info popup, which has a single OK button. OnInitialized hooks the button
 * to the sound manager, makes it close the popup with true, and sets its caption to OK.
 * InitializeComponents looks up the title, line and label texts, the button, and its caption.
 */
using System;
using Evtero;
using Evtero.Content;
using Evtero.Events;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Screens.Popups;

namespace BrivaRix.Common.Screens.Popups.SuperBonus
{
    /// <summary>
    /// Names the same scene file as the constructor, under Popups/, together with the shared
    /// content-manager flag.
    /// </summary>
    [SceneResource("Popups/sceneSuperBonusInfo.object", ScreenConstructor.SharedCM)]
    public class SuperBonusInfoPopup : Popup<bool> 
    {
        private TextSceneObject _line1;
        private TextSceneObject _titleText0;
        private TextSceneObject _line0;
        private TextSceneObject _lableText;
        private Button _okBtn;
        private TextSceneObject _btnName;

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_okBtn);
            _okBtn.Clicked +=()=>DoClose(true);
            _btnName.Text ="OK";
        }

        public SuperBonusInfoPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneSuperBonusInfo.object")
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
            _titleText0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText0"));
            _line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            _lableText = _sceneObject.FindById<TextSceneObject>(FastString.Make("LableText"));
            _okBtn = _sceneObject.FindById<Button>(FastString.Make("OkBtn"));
            // The caption is searched only inside the OK button, so an object with the same id
            // elsewhere in the scene is not picked up.
            _btnName = _okBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
        }
    }
}
