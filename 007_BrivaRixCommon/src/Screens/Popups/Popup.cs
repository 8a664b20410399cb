/*
 * Base for lobby popups. On initialization it wires an optional CloseBtn child to a click sound
 * and the abstract close handler, then centers the popup. SetShown lets code in the same assembly
 * trigger the OnShow hook.
 */
using Evtero.SceneV2;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    public abstract class Popup:Screen
    {
        protected Button closeButton;

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // If there is no CloseBtn, the lookup yields null and the wiring is skipped; if the
            // child with that id is not a Button, the cast throws.
            closeButton = (Button)_sceneObject.FindById("CloseBtn");
            if (closeButton != null)
            {
                _soundManager.Subscribe(closeButton);
                closeButton.Clicked += OnClosePopupCliked;
            }
            CenteredPopUp();
        }


        protected virtual void CenteredPopUp()
        {
            // Centers the popup's own model against the screen's SceneObject model; subclasses can
            // override this to place themselves differently.
            Static.DeviceScreen.CenterPopupInLobby(this.SceneObject.Model, this._sceneObject.Model);
        }

        protected abstract void OnClosePopupCliked();

        protected Popup(string path, string sceneName, Evtero.Content.IHierarchicContentManager commonContentManager = null)
            : base(path, sceneName, commonContentManager)
        {
            
        }

        protected Popup(Evtero.Content.IContentManager sharedContentManager, string sceneName) : base(sharedContentManager, sceneName)
        {
        }

        internal void SetShown()
        {
            OnShow();
        }

        public virtual void OnShow()
        {
        }

        protected static NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();
    }
}
