/*
 * Builds the social-login sub-panel from the sceneContestFB.object scene resource and, once Init
 * receives a contest, shows either a plain login button or one advertising the contest's login
 * reward. The constructor wires FbButton clicks straight to the event handler's OnLogin, so the
 * panel holds no login logic of its own. Init relies on the button found during construction.
 */
using System;
using System.Linq;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common.Screens.Contests.Data;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Contests
{
    internal class ContestLoginSubPanel : ContestSubPanel
    {
        private readonly IContestPanelEventHandler _eventHandler;
        private readonly SceneObject _sceneObject;
        private readonly Button _login;
        private readonly SceneObject _title;

        public override SceneObject SceneObject { get { return _sceneObject; } }

        /// <summary>
        /// The Value attribute pairs each member with a string name, and Init posts one of these
        /// members to the login button's state machine.
        /// </summary>
        private enum FConnectButtonState
        {
            [Value("up3")]
            Normal,
            [Value("up2")]
            WithBonus,
        }

        private enum TitleState
        {
            [Value("contest_now")]
            Join,
            [Value("enter_from_level")]
            EnterFromLevel
        }

        public ContestLoginSubPanel(SceneBuilder sceneBuilder, IContentManager contentManager, IContestPanelEventHandler eventHandler)
        {
            _eventHandler = eventHandler;

            var sceneResource = contentManager.Load<SceneResource>("sceneContestFB.object");
            _sceneObject = sceneBuilder.BuildSceneObject<SceneObject>(FastString.Make("root"), sceneResource);
            _login = _sceneObject.FindById<Button>("FbButton");
            _login.Clicked += eventHandler.OnLogin;
            _title = _sceneObject.FindById<SceneObject>("Title");
            _soundManager.Subscribe(_login);
        }

        public override void Init(ContestInfo contest)
        {
            base.Init(contest);
            // Only a positive bonus switches the button to its bonus look; a zero or negative
            // bonus leaves the coins text untouched and posts Normal.
            if(contest.FacebookRewardBonus > 0)
            {
                // Last() picks the final CoinsText in the scene and throws when there is none, so
                // the scene resource must hold at least one when a bonus is set.
                var bonusText = _sceneObject.FindAllById<TextSceneObject>("CoinsText").Last();
                bonusText.Text = string.Format("${0}", contest.FacebookRewardBonus.ToCommaSeparatedString());
                _login.PostStateMachineEvent(FConnectButtonState.WithBonus);
            }
            else
            {
                _login.PostStateMachineEvent(FConnectButtonState.Normal);
            }
        }
    }
}
