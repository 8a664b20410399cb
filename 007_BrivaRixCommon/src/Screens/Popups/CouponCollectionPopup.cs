/*
 * Shows a coupon-collection popup with a coin amount and an optional multiplier label, and closes
 * with true when Collect is clicked. InitializeComponents looks up the scene parts, OnInitialized
 * wires the button, and callers then run Init followed by InitTrs. Init hides the multiplier
 * label, so InitTrs must come after it for the label to be shown.
 */
using Evtero;
using System;
using System.Globalization;
using Evtero.Content;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens.Popups.TotalRewardSocial;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common.Utils;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups
{
	public class CouponCollectionPopup : Popup<bool>
	{
		private TextSceneObject _line1;
		private TextSceneObject _line0;
		private TextSceneObject _titleText;
		private Button _collectBtn;
		private SceneObject _tRLabel;
		private Button _closeBtn;
		private TextSceneObject _btnName;
		private TextSceneObject _coinsText;
		private TextSceneObject _multiplierText;

		protected override void OnInitialized()
		{
			base.OnInitialized();

			_soundManager.Subscribe(_collectBtn);
			_collectBtn.Clicked += CollectBtnOnClicked;
		}

		private void CollectBtnOnClicked()
		{
			DoClose(true);
		}

		public void Init(double coins)
		{
			// The coin text is found inside the multiplier label, so it is set here even though
			// the label is about to be hidden.
			_coinsText.Text = coins.ToCommaSeparatedString();
			_tRLabel.PostStateMachineEvent("hide_trs");
		}

		/// <summary>
		/// A multiplier of 1 or less still updates the text but leaves the label in whatever state
		/// Init left it, normally hidden. For example, 1.5 is written as "1.5" in any culture and
		/// posts the status state, while 1 posts nothing.
		/// </summary>
		public void InitTrs(double multiplier, TotalRewardStatusType status)
		{
			_multiplierText.Text = multiplier.ToString(CultureInfo.InvariantCulture);
			if (multiplier > 1)
				_tRLabel.PostStateMachineEvent(status.ToStateString());
		}

		public CouponCollectionPopup(IContentManager popupContentManager) 
			: base(popupContentManager, "sceneCouponCollection.object")
		{
		}

		protected override void InitializeComponents()
		{
			base.InitializeComponents();

			_line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
			_line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
			_titleText = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText"));
			_collectBtn = _sceneObject.FindById<Button>(FastString.Make("CollectBtn"));
			_tRLabel = _sceneObject.FindById<SceneObject>(FastString.Make("TRLabel"));
			_closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
			// The button caption is searched under the Collect button, and the coin and multiplier
			// texts under the label, so those parents must be found first.
			_btnName = _collectBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
			_coinsText = _tRLabel.FindById<TextSceneObject>(FastString.Make("CoinsText"));
			_multiplierText = _tRLabel.FindById<TextSceneObject>(FastString.Make("MultiplierText"));
		}
	}
}
