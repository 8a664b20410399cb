using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups.Merge
{
    /// <summary>
    /// Asks a player who logs in with Facebook whether to merge this device's progress into the
    /// Facebook account. Closes with Merge, or LoginWithoutMerge for the other button and the close
    /// button.
    /// </summary>
    [SceneResource("Popups/sceneMergeOldUser.object", ScreenConstructor.SharedCM)]
    public class MergeOldUserPopup : Popup<MergePopupResult>
    {
        private Button _mergeBtn;
        private Button _skipBtn;
        private TextSceneObject _titleText;
        private TextSceneObject _mergesLeft;

        public MergeOldUserPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneMergeOldUser.object")
        {
        }

        /// <summary>
        /// Greets the player by first name, and tells how many merges are left when the server
        /// asks to show it.
        /// </summary>
        public MergeOldUserPopup WithOptions(string firstName, bool displayAvailableMerges, int availableMerges)
        {
            _titleText.Text = string.Format("WELCOME BACK, {0}!", firstName);
            _mergesLeft.Text = displayAvailableMerges
                ? string.Format("Merges left: {0}", availableMerges)
                : string.Empty;
            return this;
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
            _titleText = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText"));
            _mergesLeft = _sceneObject.FindById<TextSceneObject>(FastString.Make("MergesLeft"));
        }
    }
}
