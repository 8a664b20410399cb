/*
 * A popup where the user types a token received by email to restore an account, with a second
 * button for requesting a token. InitializeComponents resolves scene objects by id, and
 * OnInitialized fills the texts and wires the restore and request buttons. OnShow clears the field
 * and binds the virtual keyboard; OnClosing clears that binding. Restore passes the text to
 * EnterTokenClick subscribers; NotifyInvalidToken then shows an error whose six-second follow-up
 * the next restore click cancels.
 */
namespace BrivaRix.Common.Screens.Popups.AccountRestore
{
	using System;
	using System.Linq;
	using System.Threading;
    using Evtero.Content;
	using Evtero.Scene;
	using Evtero.SceneV2.Widgets;
	using Evtero;
	using Popups;
    using Slots.Common.Utils;
    using Utils;


	public class EnterCodePopup : Popup<AccountRestorePopupResult>
	{
		private readonly VirtualKeyboardController _virtualKeyboardController;

		/// <summary>
		/// Set only in Dispose, so a wait that completes later does not post "showBorder" to the
		/// error object.
		/// </summary>
		private bool _isDisposed;
	    /// <summary>
	    /// Replaced by SendBtn_OnClicked after each cancel, so the next NotifyInvalidToken starts
	    /// with an uncancelled token.
	    /// </summary>
	    private CancellationTokenSource _validationCancellationTokenSource;

        private SceneObject _errorMsg;
		private TextSceneObject _errorMsgText;
		private TextSceneObject _titleText;
		private TextSceneObject _line3;
		private TextSceneObject _line2;
		private TextSceneObject _line1;
		private TextSceneObject _line0;
		private TextSceneObject _line5;
		private TextSceneObject _line4;
		private TTFTextEdit _eMailText;
	    private Button _sendBtn;
	    private TextSceneObject[] _btnName;
		private Button _needTokenBtn;
		private Button _closeBtn;

	    /// <summary>
	    /// Raised with the typed token when restore is clicked.
	    /// </summary>
	    public event Action<string> EnterTokenClick = delegate { };
        /// <summary>
        /// Raised by the request-token button just before the popup closes.
        /// </summary>
        public event Action KeepYourCoinsClick = delegate { }; 

        public EnterCodePopup(IContentManager popupContentManager, VirtualKeyboardController virtualKeyboardController) :
            base(popupContentManager, "sceneEnterCode.object")
		{
            _virtualKeyboardController = virtualKeyboardController;	
		}

        protected override void OnInitialized()
        {
            // Needs at least two "BtnName" matches; index 0 labels restore and index 1 the
            // request-token button.
            _btnName[0].Text = "RESTORE";
            _btnName[1].Text = "Click here to request a token";
            
            _soundManager.Subscribe(_needTokenBtn);
            _needTokenBtn.Clicked += NeedTokenBtn_OnClicked;
                        
            _line0.Text = "Please enter the latest token that was sent to your email.";
            _line1.Text = "Remember that once your account details ";
	        _line2.Text = "have been restored here your balance and level ";
	        _line3.Text = "will no longer be available on your old device.";
            // Tokens are capped at 15 characters, while the email popup allows 40.
            _eMailText.MaxLength = 15;

		    _soundManager.Subscribe(_sendBtn);
		    _sendBtn.Clicked += SendBtn_OnClicked;

            _validationCancellationTokenSource = new CancellationTokenSource();

			base.OnInitialized();
		}

        public override void OnShow()
        {
            // Clears any token from a previous showing and rebinds the keyboard that OnClosing
            // released.
            _eMailText.Text = string.Empty;
            _errorMsg.PostStateMachineEvent("hide");
            _virtualKeyboardController.Configure(_eMailText);
            base.OnShow();
        }

        public async void NotifyInvalidToken()
        {
            // Throws straight away if the current source is already cancelled.
            _validationCancellationTokenSource.Token.ThrowIfCancellationRequested();
            _errorMsgText.Text = "Please provide a valid token!";
            _errorMsg.PostStateMachineEvent("show");

            try
            {
                // Six seconds without a new restore click moves the message to its border state; a
                // click cancels the wait, and the cancellation is swallowed below.
                await GameTimer.Wait(TimeSpan.FromSeconds(6), _validationCancellationTokenSource.Token);
                if (!_isDisposed)
                {
                    _errorMsg.PostStateMachineEvent("showBorder");
                }

            }
            catch (OperationCanceledException)
            {}
        }

        private void SendBtn_OnClicked()
		{
            _virtualKeyboardController.HideKeyboard();
            // The old wait is cancelled before hiding the error, so it cannot re-show the border
            // afterwards; a fresh source replaces the cancelled one.
            _validationCancellationTokenSource.Cancel();
            _errorMsg.PostStateMachineEvent("hide");
            _validationCancellationTokenSource = new CancellationTokenSource();
            // The entered text goes to subscribers unchecked; they may call NotifyInvalidToken to
            // report a bad token.
            EnterTokenClick(_eMailText.Text);
		}

        protected override void OnClosing()
        {
            _virtualKeyboardController.Clear(_eMailText);
            base.OnClosing();
        }

        /// <summary>
        /// Subscribers to KeepYourCoinsClick run while the popup is still open, because DoClose
        /// comes after. The result is Close, the same value the close button gives.
        /// </summary>
        private async void NeedTokenBtn_OnClicked()
        {
            _virtualKeyboardController.HideKeyboard();
            KeepYourCoinsClick();
            DoClose(AccountRestorePopupResult.Close);
        }

        protected override void OnClosePopupCliked()
        {
            DoClose(AccountRestorePopupResult.Close);
        }

        protected override void Dispose(bool disposing)
        {
            _isDisposed = true;
            base.Dispose(disposing);
        }

        protected override void InitializeComponents()
		{
			// ErrorMsgText is looked up under ErrorMsg rather than the whole scene. OnInitialized
			// and OnShow dereference these fields, so this lookup must have run before them.
			_errorMsg = _sceneObject.FindById<SceneObject>(FastString.Make("ErrorMsg"));
			_errorMsgText = _errorMsg.FindById<TextSceneObject>(FastString.Make("ErrorMsgText"));
			_titleText = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText"));
			_line3 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line3"));
			_line2 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line2"));
			_line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
			_line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
			_line5 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line5"));
			_line4 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line4"));
			_eMailText = _sceneObject.FindById<TTFTextEdit>(FastString.Make("EMailText"));
            _sendBtn = _sceneObject.FindById<Button>(FastString.Make("SendBtn"));
			_btnName = _sceneObject.FindAllById<TextSceneObject>(FastString.Make("BtnName")).ToArray();
			_needTokenBtn = _sceneObject.FindById<Button>(FastString.Make("NeedTokenBtn"));
            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
		}
	}
}
