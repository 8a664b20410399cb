/*
 * Shows a notice that a restore token was emailed, with the address supplied from outside through
 * Email. InitializeComponents looks up the text lines and buttons in the loaded scene by id.
 * OnInitialized then fills in the fixed wording and makes the OK button close the popup with no
 * result, so it depends on those lookups having run first. Email reads and writes the one variable
 * line.
 */
using System;
using Evtero;
using Evtero.Android;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups.AccountRestore
{
    public class TokenSentPopup : Popup<Unit>
    {
        #region SceneObjects
        private TextSceneObject _titleText1;
        private TextSceneObject _titleText0;
        private TextSceneObject _line3;
        private TextSceneObject _line2;
        private TextSceneObject _line1;
        private TextSceneObject _line0;
        private Button _okBtn;
        private TextSceneObject _btnName;
        private Button _closeBtn;
        #endregion

        public TokenSentPopup(Evtero.Content.IContentManager popupContentManager)
            : base(popupContentManager, "sceneTokenSent.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            _soundManager.Subscribe(_okBtn);
            // Closing passes Unit.Nothing, since this popup returns no value.
            _okBtn.Clicked += () => DoClose(Unit.Nothing);
            _titleText0.Text = "TOKEN SENT!";
            _titleText1.Text = "Please check your email.";
            _line0.Text = "A secret token has been sent to";
            // This clears any address already set, so Email should be assigned after
            // initialization.
            _line1.Text = "";
            _line2.Text = "Use this token to move or restore your account details.";
            _line3.Text = "From your NEW device, go to Settings -> Restore My Account";
        }

        public string Email
        {
            get { return (_line1.Text ?? String.Empty).Trim(' '); }
            set { _line1.Text = String.Format("{0}", value); }
        }

        protected override void InitializeComponents()
        {
            _titleText1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText1"));
            _titleText0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText0"));
            _line3 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line3"));
            _line2 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line2"));
            _line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
            _line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            _okBtn = _sceneObject.FindById<Button>(FastString.Make("OkBtn"));
            // The label is searched inside the OK button, not in the whole scene.
            _btnName = _okBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
        }
    }
}
