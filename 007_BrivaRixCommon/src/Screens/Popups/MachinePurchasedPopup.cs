using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Tells that a machine was bought and is now unlocked, with its icon. Its OK button closes it
    /// with true.
    /// </summary>
    [SceneResource("Popups/sceneMachinePurchased.object", ScreenConstructor.SharedCM)]
    public class MachinePurchasedPopup : Popup<bool>
    {
        private readonly IGameIconFactory _gameIconFactory;
        private Button _okBtn;
        private SceneObject _icon;

        public MachinePurchasedPopup(IContentManager popupContentManager, IGameIconFactory gameIconFactory)
            : base(popupContentManager, "sceneMachinePurchased.object")
        {
            _gameIconFactory = gameIconFactory;
        }

        /// <summary>
        /// Shows the icon of the machine bought, in place of any shown before.
        /// </summary>
        public void Initialize(int gameSubTypeId)
        {
            if (_gameIconFactory == null)
            {
                return;
            }
            var icon = _gameIconFactory.GetMachineIcon(gameSubTypeId);
            if (icon != null)
            {
                icon.IsTouchable = false;
                _icon.RemoveAllChildren();
                _icon.AddChild(icon);
            }
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_okBtn);
            _okBtn.Clicked += () => DoClose(true);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _okBtn = _sceneObject.FindById<Button>(FastString.Make("OkBtn"));
            _icon = _sceneObject.FindById<SceneObject>(FastString.Make("Icon"));
        }
    }
}
