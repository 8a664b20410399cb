using Evtero;
using Evtero.Content;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups.Merge
{
    /// <summary>
    /// Asks a new Facebook player whether to carry this device's progress over to the account.
    /// Closes with Merge, or LoginWithoutMerge for the other button and the close button.
    /// </summary>
    [SceneResource("Popups/sceneMergeNewUser.object", ScreenConstructor.SharedCM)]
    public class MergeNewUserPopup : Popup<MergePopupResult>
    {
        private Button _mergeBtn;
        private Button _skipBtn;

        public MergeNewUserPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneMergeNewUser.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_mergeBtn);
            _soundManager.Subscribe(_skipBtn);
            _mergeBtn.Clicked += () => DoClose(MergePopupResult.Merge);
            _skipBtn.Clicked += () => DoClose(MergePopupResult.LoginWithoutMerge);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _mergeBtn = _sceneObject.FindById<Button>(FastString.Make("MergeBtn"));
            _skipBtn = _sceneObject.FindById<Button>(FastString.Make("SkipBtn"));
        }
    }
}
