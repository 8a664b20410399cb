/*
 * A popup that asks for an email address so a token can be sent to it, and offers a social-network
 * reconnect instead. InitializeComponents finds the scene objects by id, and OnInitialized sets
 * their texts and hooks both buttons. OnShow resets the field and binds the virtual keyboard;
 * OnClosing releases it. The send button hands the typed text to SendTokenClick subscribers, and
 * NotifyInvalidToken shows an error whose six-second follow-up that button cancels.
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
	using Slots.Common.Utils;
	using Utils;


	public class AccountRestorePopup : Popup<AccountRestorePopupResult>
	{
		/// <summary>
		/// Bound to the email field on each show and cleared on closing; both buttons hide its
		/// keyboard before acting.
		/// </summary>
		private readonly VirtualKeyboardController _virtualKeyboardController;

		/// <summary>
		/// Set only in Dispose, so a wait in NotifyInvalidToken that ends after disposal skips
		/// posting to the error object.
		/// </summary>
		private bool _isDisposed;
	    /// <summary>
	    /// Cancels the pending wait in NotifyInvalidToken; SendBtn_OnClicked replaces it after
	    /// cancelling, so later calls start with an uncancelled token.
	    /// </summary>
	    private CancellationTokenSource _validationCancellationTokenSource;

	    private SceneObject _errorMsg;
		private TextSceneObject _errorMsgText;
		private TextSceneObject _titleText;
		private TextSceneObject _line1;
		private TextSceneObject _line0;
		private TTFTextEdit _eMailText;
	    private Button _sendBtn;
	    private TextSceneObject[] _btnName;
		private Button _fConnectBtn;
		private TextSceneObject _bonus;
		private TextSceneObject _ftext;
	    private Button _closeBtn;
		private TextSceneObject _line3;
		private TextSceneObject _line2;

	    public event Action<string> SendTokenClick = delegate { };

	    public AccountRestorePopup(IContentManager popupContentManager, VirtualKeyboardController virtualKeyboardController) : 
            base(popupContentManager, "sceneAccountRestore3.object")
		{
            _virtualKeyboardController = virtualKeyboardController;
        }

        protected override void OnInitialized()
		{
            // _btnName holds every "BtnName" match in lookup order, so the scene needs at least
            // two; index 0 labels send and index 1 connect.
            _btnName[0].Text = "SEND";
            _btnName[1].Text = "CONNECT";
            _line0.Text = "Store your account details in case your device is lost or replaced.";
            _line1.Text = "Receive a token to secure your balance and level: ";
            _line2.Text = "Enter your email:";
            // Caps the typed email at 40 characters.
            _eMailText.MaxLength = 40;

		    _soundManager.Subscribe(_fConnectBtn);
            _fConnectBtn.Clicked += FconnectBtn_OnClicked;

		    _soundManager.Subscribe(_sendBtn);
            _sendBtn.Clicked += SendBtn_OnClicked;

            _validationCancellationTokenSource = new CancellationTokenSource();

            base.OnInitialized();
        }

        public override void OnShow()
        {
            // Each show starts with an empty field and a hidden error, and rebinds the keyboard
            // because OnClosing cleared that binding.
            _eMailText.Text = string.Empty;
            _errorMsg.PostStateMachineEvent("hide");
            _virtualKeyboardController.Configure(_eMailText);
            base.OnShow();
        }

        public async void NotifyInvalidToken()
        {
            // Throws straight away if the current source is already cancelled.
            _validationCancellationTokenSource.Token.ThrowIfCancellationRequested();
            _errorMsgText.Text = "Please provide a valid email!";
            _errorMsg.PostStateMachineEvent("show");

            try
            {
                // If send is not clicked within six seconds, the message moves to its "showBorder"
                // state; a click cancels the wait and the exception is swallowed below.
                await GameTimer.Wait(TimeSpan.FromSeconds(6), _validationCancellationTokenSource.Token);
                if (!_isDisposed)
                {
                    _errorMsg.PostStateMachineEvent("showBorder");
                }

            }
            catch (OperationCanceledException)
            {}
        }

        protected override void OnClosePopupCliked()
        {
            DoClose(AccountRestorePopupResult.Close);
        }

        protected override void OnClosing()
        {
            _virtualKeyboardController.Clear(_eMailText);
        }

	    private void SendBtn_OnClicked()
	    {
		    _virtualKeyboardController.HideKeyboard();
            // Cancelling first stops an earlier wait from posting "showBorder" after the hide
            // below; a cancelled source cannot be reset, so a new one is made.
            _validationCancellationTokenSource.Cancel();
            _errorMsg.PostStateMachineEvent("hide");
            _validationCancellationTokenSource = new CancellationTokenSource();
		    // Subscribers receive the raw field text, which this class does not check.
		    SendTokenClick(_eMailText.Text);
	    }
        
        private void FconnectBtn_OnClicked()
        {
            _virtualKeyboardController.HideKeyboard();
            // Closes with a result that tells the caller to sign in through a social network
            // instead.
            DoClose(AccountRestorePopupResult.ReloginUsingSocialNetwork);
        }

        protected override void Dispose(bool disposing)
        {
            _isDisposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most ids are searched in the whole scene, but ErrorMsgText is searched under ErrorMsg,
        /// and bonus and Ftext under the connect button. OnInitialized and OnShow dereference these
        /// fields, so this lookup must run before them.
        /// </summary>
        protected override void InitializeComponents()
		{
			_errorMsg = _sceneObject.FindById<SceneObject>(FastString.Make("ErrorMsg"));
			_errorMsgText = _errorMsg.FindById<TextSceneObject>(FastString.Make("ErrorMsgText"));
			_titleText = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText"));
			_line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
			_line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            _eMailText = _sceneObject.FindById<TTFTextEdit>(FastString.Make("EMailText"));
			_sendBtn = _sceneObject.FindById<Button>(FastString.Make("SendBtn"));
			_btnName = _sceneObject.FindAllById<TextSceneObject>(FastString.Make("BtnName")).ToArray();
			_fConnectBtn = _sceneObject.FindById<Button>(FastString.Make("FConnectBtn"));
			_bonus = _fConnectBtn.FindById<TextSceneObject>(FastString.Make("bonus"));
			_ftext = _fConnectBtn.FindById<TextSceneObject>(FastString.Make("Ftext"));
            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
			_line3 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line3"));
			_line2 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line2"));
		}
	}
}
