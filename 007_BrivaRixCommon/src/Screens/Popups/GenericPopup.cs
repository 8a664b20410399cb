/*
 * Shows a message popup with a title, up to three text lines and one or two buttons, filled in
 * through chained With* calls that each return the same instance. OnInitialized must run first,
 * because it looks up the title, line and button objects that those calls write to, and it hooks
 * each of the three buttons to DoClose with a fixed result. WithButtons starts the root state
 * machine and posts "one" or "two" to choose the layout. It then writes labels from the first or
 * the second button slot. Dismissing through the close button sets HasNoChoises and reports false.
 */
using Evtero.Content;
using Evtero.Scene;
using Evtero;
using BrivaRix.Common.Utils;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    public class GenericPopup : Popup<bool>
    {
        /// <summary>
        /// Read by index together with _buttonResults. The one-button layout uses slot 0, which
        /// closes with true. The two-button layout uses slots 1 and 2, which close with true and
        /// false.
        /// </summary>
        private readonly FastString[] _buttonIds = new [] { FastString.Make("OkBtn"), FastString.Make("Ok0Btn"), FastString.Make("Ok1Btn") };
        private readonly bool[] _buttonResults = new [] { true, true, false };
        private readonly FastString[] _linesIds = new [] { FastString.Make("line0"), FastString.Make("line1"), FastString.Make("line2") };

        private SceneObject _state;
        private TextSceneObject[] _buttonsNames;
        private TextSceneObject _title;
        private TextSceneObject[] _lines;

        public GenericPopup(IContentManager sharedContentManager)
            : base(sharedContentManager, "Generic_messages_universal.object")
        {
        }

        /// <summary>
        /// Finds the title, the text lines, the buttons and the labels inside them, and wires each
        /// button to close the popup with its result.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            _state = _sceneObject;
            _title = _sceneObject.FindById<TextSceneObject>(FastString.Make("title"));
            _lines = new TextSceneObject[_linesIds.Length];
            for (int i = 0; i < _linesIds.Length; i++)
            {
                _lines[i] = _sceneObject.FindById<TextSceneObject>(_linesIds[i]);
            }
            _buttonsNames = new TextSceneObject[_buttonIds.Length];
            for (int i = 0; i < _buttonIds.Length; i++)
            {
                var button = _sceneObject.FindById<Button>(_buttonIds[i]);
                // The result is copied into a local on each pass so that each lambda captures its
                // own value; the loop variable i is a single variable shared by every lambda.
                var result = _buttonResults[i];
                _buttonsNames[i] = GetName(button);
                _soundManager.Subscribe(button);
                button.Clicked += () => DoClose(result);
            }
        }

        public override void OnShow()
        {
            base.OnShow();
            // Reset on every show so that an earlier close-button dismissal does not carry over;
            // only OnClosePopupCliked sets it back to true.
            HasNoChoises = false;
        }

        public GenericPopup WithTitle(string title)
        {
            _title.Text = title;
            return this;
        }

        public GenericPopup WithText(params string[] lines)
        {
            // The loop runs over the popup's three fixed lines, not over the arguments. Lines
            // without an argument are blanked, which clears text from an earlier call, and
            // arguments past the third are ignored. For example, WithText("a") gives "a", "", "".
            for (int i = 0; i < _lines.Length; i++)
            {
                var line = _lines[i];
                line.Text = i < lines.Length ? lines[i] : string.Empty;
            }
            return this;
        }

        public GenericPopup WithButtons(params string[] buttons)
        {
            FastString buttonCount = State.OneButton;
            var start = 0;

            // More than one label picks the two-button layout, whose labels begin at slot 1; zero
            // or one label keeps slot 0. The slot layouts hold at most two labels.
            if (buttons.Length > 1)
            {
                buttonCount = State.TwoButtons;
                start = 1;
            }

            // The machine is started before the layout event is posted, so the event reaches a
            // running state machine.
            _state.StateMachine.Start();
            _state.PostStateMachineEvent(buttonCount);

            for (var i = 0; i < buttons.Length; i++)
            {
                var button = _buttonsNames[start + i];
                button.Text = buttons[i];
            }

            return this;
        }
        
        public GenericPopup WithoutCloseButton()
        {
            closeButton.Active = closeButton.Visible = false;
            return this;
        }

        public bool HasNoChoises { get; private set; }

        protected override void OnClosePopupCliked()
        {
            // This flag lets callers tell a close-button dismissal apart from the second button,
            // which also closes with false.
            HasNoChoises = true;
            DoClose(false);
        }

        private static TextSceneObject GetName(Button b)
        {
            // Each button's visible label is its child text object with id "BtnName".
            return b.FindById<TextSceneObject>(FastString.Make("BtnName"));
        }

        static class State
        {
            public static readonly FastString OneButton = FastString.Make("one");
            public static readonly FastString TwoButtons = FastString.Make("two");
        }
    }
}
