/*
 * Shows a reconnect prompt whose only action is the reconnect button, which closes the popup with
 * ReconnectPopupResult.Reconnect. OnInitialized registers that button for sound and clicks and
 * takes the close button out of view.
 */
using System;

namespace BrivaRix.Common.Screens.Popups
{
	using Evtero.Content;
	using Evtero.Scene;
	using Evtero.SceneV2.Widgets;

	[SceneResource
		("Popups/sceneReconnect.object", ctor: ScreenConstructor.SharedCM)]
    public class ReconnectPopup : Popup<ReconnectPopupResult>
    {
        #region private fields
        private Evtero.Scene.TextSceneObject _line1;
        private Evtero.Scene.TextSceneObject _line0;
        private Evtero.SceneV2.Widgets.Button _reconnectBtn;
        private Evtero.SceneV2.Widgets.Button _closeBtn;
        private Evtero.Scene.TextSceneObject _btnName;
        #endregion
        #region protected methods
        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(this._reconnectBtn);
            this._reconnectBtn.Clicked += ReconnectBtnOnClicked;
            // Both Hidden and Visible are set, so the close button stays out of view.
            this._closeBtn.Hidden = true;
            this._closeBtn.Visible = false;
        }

        #endregion
        private void ReconnectBtnOnClicked()
        {
            DoClose(ReconnectPopupResult.Reconnect);
        }
        #region ctor
        public ReconnectPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneReconnect.object")
        {
        }
        #endregion
        /// <summary>
        /// BtnName is searched inside the reconnect button, so that button has to be found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            this._line1 = _sceneObject.FindById<TextSceneObject>("line1");
            this._line0 = _sceneObject.FindById<TextSceneObject>("line0");
            this._reconnectBtn = _sceneObject.FindById<Button>("ReconnectBtn");
            this._closeBtn = _sceneObject.FindById<Button>("CloseBtn");
            // This is the label on the reconnect button.
            this._btnName = this._reconnectBtn.FindById<TextSceneObject>("BtnName");
        }
    }
}
