/*
 * Tells the player they are running out of coins and offers a purchase. OnInitialized registers
 * the buy button with the sound manager. A click on that button closes the popup with
 * OutOfCoinsPopupResult.BuyCoins.
 */
#region Using Directives

using System;

using Evtero;
using Evtero.Content;
using Evtero.Scene;

#endregion // Using Directives

namespace BrivaRix.Common.Screens.Popups
{
	public class OutOfCoinsPopup : Popup<OutOfCoinsPopupResult>
	{
	    public OutOfCoinsPopup(IContentManager sharedContentManager)
            : base(sharedContentManager, "sceneRunningOutOfCoins.object")
	    {

	    }

		protected override void OnInitialized()
		{
			base.OnInitialized();
			// _buyCoinsBtn must already be set by InitializeComponents, or these lines fail with a
			// null reference.
			_soundManager.Subscribe(_buyCoinsBtn);
			_buyCoinsBtn.Clicked += BuyCoinsBtnOnClicked;
		}

		private void BuyCoinsBtnOnClicked()
		{
			DoClose(OutOfCoinsPopupResult.BuyCoins);
		}

	  #region Widgets

		protected override void InitializeComponents()
		{
			// Each widget is looked up by its id in "sceneRunningOutOfCoins.object", so these ids
			// must match that scene.
			_line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
			_line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
			_line2 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line2"));
			_titleText = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText"));
			_buyCoinsBtn = _sceneObject.FindById<Evtero.SceneV2.Widgets.Button>(FastString.Make("BuyCoinsBtn"));
			_closeBtn = _sceneObject.FindById<Evtero.SceneV2.Widgets.Button>(FastString.Make("CloseBtn"));
		}

	  #endregion // Widgets
	  #region Fields

		Evtero.Scene.TextSceneObject _line1;
		Evtero.Scene.TextSceneObject _line0;
		Evtero.Scene.TextSceneObject _line2;
		Evtero.Scene.TextSceneObject _titleText;
		Evtero.SceneV2.Widgets.Button _buyCoinsBtn;
		Evtero.SceneV2.Widgets.Button _closeBtn;
	  #endregion // Fields

  }
}
