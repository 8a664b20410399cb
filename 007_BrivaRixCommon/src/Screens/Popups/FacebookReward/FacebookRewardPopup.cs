/*
 * Shows an animated free-coins bonus and closes itself once the coin animator reports that all
 * coin animations are done. SetBonus must run after the components are found, because it writes to
 * the bonus text, and before OnShow, which animates the stored amount. Closing early cancels any
 * running animation.
 */
using Evtero;
using System;
using Evtero.Content;
using Evtero.Scene;
using Slots.Common;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups.FacebookReward
{
    public class FacebookRewardPopup : Popup<Unit>
    {
        private readonly CoinsAnimator _coinsAnimator;
        private readonly GameSession _gameSession;
        private long _bonus;
        private TextSceneObject _bonusText;

        public FacebookRewardPopup(IHierarchicContentManager commonContentManager, CoinsAnimator coinsAnimator, GameSession gameSession)
            : base("FBbonus", "scenefreeCoinsAnim.object", commonContentManager)
        {
            _coinsAnimator = coinsAnimator;
            _gameSession = gameSession;
        }

        public void SetBonus(long bonusAmount)
        {
            _bonus = bonusAmount;
            _bonusText.Text = "$" + bonusAmount.ToCommaSeparatedString();
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _sceneObject.PostStateMachineEvent("hide");
        }

        protected override void OnClosing()
        {
            _coinsAnimator.CancelAnimation();
            base.OnClosing();
        }

        public override void OnShow()
        {
            base.OnShow();

            _sceneObject.PostStateMachineEvent("show");
            // The animator is given the first component of the scene root as the object to animate
            // from.
            var coinsAnimTextObject = (SceneObject)_sceneObject.Components.All[0];
            
            Action completeHandler = null;
            // The handler removes itself before closing, so the popup does not react to completion
            // events from later animations.
            completeHandler = () =>
                                  {
                                      _coinsAnimator.AllCoinsAnimationsCompleted -= completeHandler;
                                      DoClose(Unit.Nothing);
                                  };
            _coinsAnimator.AllCoinsAnimationsCompleted += completeHandler;
            _coinsAnimator.AnimateAsync(coinsAnimTextObject, _bonus, _gameSession);
            
        }

        protected override void InitializeComponents()
        {
            _bonusText = _sceneObject.FindById<TextSceneObject>(FastString.Make("BonusText"));
        }
    }
}
