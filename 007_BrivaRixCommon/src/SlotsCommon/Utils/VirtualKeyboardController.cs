using Android.Views;
using Evtero;
using Evtero.Android.Input;
using Evtero.SceneV2.Widgets;

namespace Slots.Common.Utils
{
    /// <summary>
    /// Types the device's keys into one text field at a time: the field a popup configures gets
    /// the characters, Del takes the last one off and Enter hides the keyboard.
    /// </summary>
    public class VirtualKeyboardController : IKeyEventListener
    {
        private readonly IPlatform _platform;
        private TTFTextEdit _textEdit;

        public VirtualKeyboardController(IPlatform platform)
        {
            _platform = platform;
        }

        /// <summary>
        /// Makes the field the one typed into, replacing any field configured before.
        /// </summary>
        public void Configure(TTFTextEdit textEdit)
        {
            _textEdit = textEdit;
            var platform = _platform as Evtero.Android.Platform;
            if (platform != null && platform.Activity != null)
            {
                platform.Activity.KeyListener = this;
            }
        }

        /// <summary>
        /// Stops typing into the field if it is the configured one.
        /// </summary>
        public void Clear(TTFTextEdit textEdit)
        {
            if (_textEdit != textEdit)
            {
                return;
            }
            _textEdit = null;
            var platform = _platform as Evtero.Android.Platform;
            if (platform != null && platform.Activity != null && platform.Activity.KeyListener == this)
            {
                platform.Activity.KeyListener = null;
            }
        }

        public void HideKeyboard()
        {
            if (_platform.InputManager != null)
            {
                _platform.InputManager.HideSoftInput();
            }
        }

        public bool HandleKeyEvent(KeyEvent e)
        {
            var textEdit = _textEdit;
            if (textEdit == null || e.Action != KeyEventActions.Down)
            {
                return false;
            }
            var text = textEdit.Text ?? string.Empty;
            switch (e.KeyCode)
            {
                case Keycode.Del:
                    if (text.Length > 0)
                    {
                        textEdit.Text = text.Substring(0, text.Length - 1);
                    }
                    return true;
                case Keycode.Enter:
                    HideKeyboard();
                    return true;
            }
            if (e.UnicodeChar > 0)
            {
                textEdit.Text = text + (char)e.UnicodeChar;
                return true;
            }
            return false;
        }
    }
}
