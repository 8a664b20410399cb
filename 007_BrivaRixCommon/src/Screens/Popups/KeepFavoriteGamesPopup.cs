/*
 * Tells the player about keeping favorite games, and closes with false for OK or true for INFO.
 * InitializeComponents finds the texts and buttons, including the labels nested in each button.
 * OnInitialized then sets those labels and wires both clicks, and callers can tell the two
 * outcomes apart only by the boolean result.
 */
using System.Linq;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    public class KeepFavoriteGamesPopup : Popup<bool>
    {
        private readonly ScreenFactory _screenFactory;
        private TextSceneObject _line4;
        private TextSceneObject _line3;
        private TextSceneObject _line2;
        private TextSceneObject _line1;
        private TextSceneObject _line0;
        private TextSceneObject _lableText;
        private TextSceneObject _titleText;
        private Button _infoBtn;
        private TextSceneObject _infoBtnName;
        private TextSceneObject[] _btnName;
        private Button _okBtn;
        private TextSceneObject _okBtnName;
        private Button _closeBtn;

        /// <summary>
        /// This overload stores the screen factory; the one-argument overload below leaves
        /// _screenFactory null.
        /// </summary>
        public KeepFavoriteGamesPopup(IContentManager popupContentManager,ScreenFactory screenFactory)
            : base(popupContentManager, "sceneKeepFavoriteGames.object")
        {
            _screenFactory = screenFactory;
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _okBtnName.Text = "OK";
            _okBtn.Clicked += OkBtnClicked;
            _infoBtnName.Text = "INFO";
            _infoBtn.Clicked += InfoBtnClicked;
        }

        private void OkBtnClicked()
        {
            DoClose(false);
        }

        /// <summary>
        /// Runs to completion straight away and closes with true, which callers read as the INFO
        /// choice.
        /// </summary>
        private async void InfoBtnClicked()
        {
            DoClose(true);
        }

        public KeepFavoriteGamesPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneKeepFavoriteGames.object")
        {
        }

        protected override void InitializeComponents()
        {
            _line4 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line4"));
            _line3 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line3"));
            _line2 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line2"));
            _line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
            _line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            _lableText = _sceneObject.FindById<TextSceneObject>(FastString.Make("LableText"));
            _titleText = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText"));
            _infoBtn = _sceneObject.FindById<Button>(FastString.Make("InfoBtn"));
            // _infoBtnName holds the first BtnName text under the info button. _btnName collects
            // every text with that id there, so all of a button's labels are captured when it has
            // several.
            _infoBtnName = _infoBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _btnName = _infoBtn.FindAllById<TextSceneObject>(FastString.Make("BtnName")).ToArray();
            _okBtn = _sceneObject.FindById<Button>(FastString.Make("OkBtn"));
            // The OK label is looked up under the OK button, so it is not confused with the info
            // button's BtnName.
            _okBtnName = _okBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
        }
    }
}
