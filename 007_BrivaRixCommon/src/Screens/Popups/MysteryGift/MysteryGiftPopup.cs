/*
 * Runs a mystery-gift popup in which a box drops in, is tapped, and then shows a win amount.
 * OnShow moves the scene's state machine to "hide" and then to "start". A tap on the "UnlockedBtn"
 * button disables it and raises OnTapBoxAction. The owner then calls StartAnimation with the total
 * win, or ProcessError if there is no result. When the "finish" state's enter action reports Done,
 * the inherited OnClosePopupCliked runs. ProcessError calls OnClosePopupCliked directly and skips
 * the animation.
 */
#region Using Directives

using System;

using Evtero;
using Evtero.Scene;
using Evtero.Events;
using Evtero.States;
using Evtero.SceneV2.Widgets;


using Plugin.Common;

#endregion // Using Directives

namespace BrivaRix.Common.Screens.Popups.MysteryGift {
    public class MysteryGiftPopup : Popup<bool> {
        public MysteryGiftPopup ()
            : base ("Popups/MysteryGift", "scene.object")
        {

        }
        /// <summary>
        /// Starts as an empty delegate, so raising it needs no null check when nobody has
        /// subscribed.
        /// </summary>
        public event Action OnTapBoxAction = () => { };

        protected override void OnInitialized ()
        {
            base.OnInitialized ();

            _stateAnimation.EnterAction.Done += OnClosePopupCliked;

            _tapBoxBtn.Clicked += () => {
                // Touch is turned off before the event is raised, so repeated taps raise
                // OnTapBoxAction only once. Nothing in this class makes the button touchable
                // again.
                _tapBoxBtn.IsTouchable = false;
                OnTapBoxAction ();
            };
        }

        protected override void Dispose (bool disposing)
        {
            _stateAnimation.EnterAction.Done -= OnClosePopupCliked;
            base.Dispose (disposing);
        }

        public override void OnShow ()
        {
            _sceneObject.StateMachine.PostEvent (new ParamEvent<FastString> (_stateHide.Id));
            _sceneObject.StateMachine.PostEvent (new ParamEvent<FastString> (_stateFallDown.Id));
        }

        public void StartAnimation (long totalWin)
        {
            // The text is written before the "finish" event is posted, so it is in place when that
            // state plays.
            _txtTotalWin.Text = "$" + StringFormater.StringSeparatedByCommaFromNumber(totalWin);
            _sceneObject.StateMachine.PostEvent (new ParamEvent<FastString> (_stateAnimation.Id));
        }

        public override bool OnNavigateBack () {
            // Returns true for every back navigation, whatever state the popup is in.
            return true;
        }

        public void ProcessError ()
        {
            OnClosePopupCliked ();
        }

        #region Widgets

        protected override void InitializeComponents ()
        {
            _tapBoxBtn = _sceneObject.FindById<Button> (FastString.Make ("UnlockedBtn"));
            _stateAnimation = _sceneObject.StateMachine.FindStateById<State> (FastString.Make ("finish"));
            _stateHide = _sceneObject.StateMachine.FindStateById<State> (FastString.Make("hide"));
            _stateFallDown = _sceneObject.StateMachine.FindStateById<State> (FastString.Make ("start"));
            _txtTotalWin = _sceneObject.FindById<TextSceneObject> (FastString.Make ("WinText"));
        }
        #endregion // Widgets

        #region Fields

        Button _tapBoxBtn;
        State _stateAnimation;
        State _stateHide;
        State _stateFallDown;
        TextSceneObject _txtTotalWin;
        #endregion // Fields
    }
}
