/*
 * Tells the player they lack coins and offers two choices: buy coins or go back to play.
 * InitializeComponents must run first, because OnInitialized writes the button labels and attaches
 * handlers to the buttons found there. Each handler closes the popup with its own
 * InsufficientFundsPopupResult.
 */
using System;
using System.Linq;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
	public class InsufficientFundsPopup : Popup<InsufficientFundsPopupResult>
	{
		private TextSceneObject _line2;
		private TextSceneObject _line1;
		private TextSceneObject _line0;
		private TextSceneObject _titleText1;
		private TextSceneObject _titleText0;
		private Button _buyBtn;
		private TextSceneObject _buyBtnName;
		private Button _playBtn;
		private TextSceneObject _playBtnName;
		private Button _closeBtn;


		public InsufficientFundsPopup(IContentManager sharedContentManager)
			: base(sharedContentManager, "sceneInsufficientFunds.object")
		{
		}

		protected override void OnInitialized()
		{
			base.OnInitialized();

			// Each action button gets the sound hook, a click handler and a label set in code.
			_soundManager.Subscribe(_buyBtn);
			_buyBtn.Clicked += BuyCoinsBtnOnClicked;
			_buyBtnName.Text = "BUY COINS NOW";

			_soundManager.Subscribe(_playBtn);
			_playBtn.Clicked += PlayBtnOnClicked;
			_playBtnName.Text = "PLAY";
		}

		private void BuyCoinsBtnOnClicked()
		{
			DoClose(InsufficientFundsPopupResult.BuyCoins);
		}

		private void PlayBtnOnClicked()
		{
			DoClose(InsufficientFundsPopupResult.Play);
		}

		protected override void InitializeComponents()
		{
			_line2 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line2"));
			_line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
			_line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
			_titleText1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText1"));
			_titleText0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText0"));
			_buyBtn = _sceneObject.FindById<Button>(FastString.Make("BuyBtn"));
			// Takes the first text object under the button as its label. LINQ's First throws
			// InvalidOperationException when the button holds no text, so removing that text from
			// the scene breaks initialization.
			_buyBtnName = _buyBtn.FindByType<TextSceneObject>().First();
			_playBtn = _sceneObject.FindById<Button>(FastString.Make("PlayBtn"));
			_playBtnName = _playBtn.FindByType<TextSceneObject>().First();
			_closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
		}
	}
}
