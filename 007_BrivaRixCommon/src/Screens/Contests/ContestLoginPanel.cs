using System.Linq;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Contests
{
    /// <summary>
    /// Contests need a Facebook account: the button to log in, with the coins that brings.
    /// </summary>
    internal class ContestLoginPanel : ContestPanelState
    {
        private static readonly FastString NormalButtonState = FastString.Make("up3");
        private static readonly FastString BonusButtonState = FastString.Make("up2");

        private readonly SceneObject _sceneObject;
        private readonly Button _login;

        public ContestLoginPanel(IContentManager contentManager, IContestPanelEventHandler eventHandler)
            : base(eventHandler)
        {
            var sceneBuilder = new SceneBuilder(Static.Game, contentManager);
            var sceneResource = contentManager.Load<SceneResource>("sceneContestFB.object");
            _sceneObject = sceneBuilder.BuildSceneObject<SceneObject>(FastString.Make("root"), sceneResource);
            _login = _sceneObject.FindById<Button>("FbButton");
            _login.Clicked += () => EventHandler.OnLogin();
            _soundManager.Subscribe(_login);
        }

        public override SceneObject SceneObject
        {
            get { return _sceneObject; }
        }

        /// <summary>
        /// A positive amount is shown on the button in its bonus look.
        /// </summary>
        public long FacebookRewardCoins
        {
            set
            {
                if (value > 0)
                {
                    _sceneObject.FindAllById<TextSceneObject>("CoinsText").Last().Text = string.Format("${0}", value.ToCommaSeparatedString());
                    _login.PostStateMachineEvent(BonusButtonState);
                }
                else
                {
                    _login.PostStateMachineEvent(NormalButtonState);
                }
            }
        }
    }
}
