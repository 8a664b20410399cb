/*
 * Shows a purchase confirmation with coins and status points. Init picks one of three layouts by
 * posting a state event to PopUpMod, fills both amount texts, and makes the OK button close the
 * popup with Unit.Nothing. Init uses controls that InitializeComponents finds, so it has to run
 * afterwards.
 */
using System;
using BrivaRix.Common.Utils;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups
{
	using Evtero;
	using Evtero.Content;
	using Evtero.Scene;
	using Evtero.SceneV2.Widgets;

	[SceneResource
		("Popups/sceneTRS_PurchaseSuccessful.object", ctor: ScreenConstructor.SharedCM)]
    public class PurchaseSuccessfullPopup : Popup<Unit>
    {
        #region Private fields

        private Evtero.Scene.TextSceneObject _line0;
        private Evtero.Scene.TextSceneObject _titleText0;
        private Evtero.SceneV2.Widgets.Button _okBtn;
        private Evtero.Scene.SceneObject _popUpMod;
        private Evtero.SceneV2.Widgets.Button _closeBtn;
        private Evtero.Scene.TextSceneObject _btnName;
        private Evtero.Scene.TextSceneObject _line1;
        private Evtero.Scene.TextSceneObject _statusPointsText;
        private Evtero.Scene.TextSceneObject _popUpModline0;
        private Evtero.Scene.TextSceneObject _coinsText;

        #endregion

        /// <summary>
        /// Coins at or below zero always give "only_status", whatever sp is; otherwise sp above
        /// zero gives "coins_and_status". For example, coins 0 and sp 50 give "only_status", while
        /// coins 1000 and sp 0 give "only_coins".
        /// </summary>
        public void Init(double coins, int sp)
        {
            if (coins <= 0)
            {
                _popUpMod.PostStateMachineEvent("only_status");
            }
            else if (sp > 0)
            {
                _popUpMod.PostStateMachineEvent("coins_and_status");
            }
            else
            {
                _popUpMod.PostStateMachineEvent("only_coins");
            }

            _coinsText.Text = coins.ToCommaSeparatedString();
            _statusPointsText.Text = sp.ToCommaSeparatedString();

            _okBtn.Clicked += () => DoClose(Unit.Nothing);

            // Registers the OK button with the shared sound manager.
            _soundManager.Subscribe(_okBtn);
        }

        public PurchaseSuccessfullPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneTRS_PurchaseSuccessful.object")
        {
        }

        /// <summary>
        /// The lookups from BtnName onwards search inside _okBtn and _popUpMod, so those two must
        /// be found first. "line0" is looked up both in the whole scene and inside PopUpMod.
        /// </summary>
        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            this._line0 = _sceneObject.FindById<TextSceneObject>("line0");
            this._titleText0 = _sceneObject.FindById<TextSceneObject>("TitleText0");
            this._okBtn = _sceneObject.FindById<Button>("OkBtn");
            this._popUpMod = _sceneObject.FindById<SceneObject>("PopUpMod");
            this._closeBtn = _sceneObject.FindById<Button>("CloseBtn");
            this._btnName = this._okBtn.FindById<TextSceneObject>("BtnName");
            this._line1 = this._popUpMod.FindById<TextSceneObject>("line1");
            this._statusPointsText = this._popUpMod.FindById<TextSceneObject>("StatusPointsText");
            this._popUpModline0 = this._popUpMod.FindById<TextSceneObject>("line0");
            this._coinsText = this._popUpMod.FindById<TextSceneObject>("CoinsText");
        }
    }
}
