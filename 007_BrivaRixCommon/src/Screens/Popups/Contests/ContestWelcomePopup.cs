/*
 * Shows the contest welcome scene and closes with no result when its OK button is clicked.
 */
using Evtero;
using Evtero.Content;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups.Contests
{
	public class ContestWelcomePopup : Popup<Unit>
	{
		private Button _okBtn;

		protected override void OnInitialized()
		{
			base.OnInitialized();

			// The button is registered with the sound manager before the click handler is
			// attached.
			_soundManager.Subscribe(_okBtn);
			_okBtn.Clicked += () => DoClose(Unit.Nothing);
		}

		public ContestWelcomePopup(IContentManager sharedContentManager) 
			: base(sharedContentManager, "sceneContestGenericPopup1.object")
		{
		}



		protected override void InitializeComponents()
		{
			_okBtn = _sceneObject.FindById<Button>(FastString.Make("OkBtn"));
		}
	}
}
