using System;
using System.Threading.Tasks;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Slots.Common.Authentication.Flow;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens
{
    /// <summary>
    /// The first screen: the choice of playing as a guest or with Facebook, then the loading bar
    /// while the player is logged in and the lobby loads.
    /// </summary>
    public class LoginScreen : Screen
    {
        public enum State
        {
            Login,
            Loading
        }

        /// <summary>
        /// The bar moves to the progress given at this many units a second, so it fills smoothly.
        /// </summary>
        private const float ProgressSpeed = 1.5f;

        private SceneObject _loginPanel;
        private SceneObject _loadingPanel;
        private Button _guestBtn;
        private Button _facebookBtn;
        private TextSceneObject _bonus;
        private ProgressBar _progressBar;
        private float _progress;
        private TaskCompletionSource<CredentialType> _credentials;

        public LoginScreen(IHierarchicContentManager commonContentManager)
            : base("Login", "scene.object", commonContentManager)
        {
        }

        /// <summary>
        /// Shows the login choice, with the reward for connecting Facebook when there is one, and
        /// completes with the credential the player picks.
        /// </summary>
        public Task<CredentialType> LoginPromt(long coins)
        {
            _bonus.Text = coins > 0 ? string.Format("+ ${0} Bonus", coins.ToCommaSeparatedString()) : string.Empty;
            _credentials = new TaskCompletionSource<CredentialType>();
            SwitchToState(State.Login);
            return _credentials.Task;
        }

        public void SwitchToState(State state)
        {
            _loginPanel.Visible = state == State.Login;
            _loadingPanel.Visible = state == State.Loading;
            if (state == State.Loading)
            {
                _progress = 0;
                _progressBar.Numeric.Value = 0;
            }
        }

        /// <summary>
        /// Sets how far loading has come, from 0 to 1; the bar moves there in the next updates.
        /// </summary>
        public void Advance(float progress)
        {
            _progress = Math.Max(0f, Math.Min(1f, progress));
        }

        public void Update(GameTime time)
        {
            if (_progressBar == null)
            {
                return;
            }
            var shown = _progressBar.Numeric.Value;
            if (shown < _progress)
            {
                shown = Math.Min(_progress, shown + ProgressSpeed * (float)time.ElapsedTime.TotalSeconds);
                _progressBar.Numeric.Value = shown;
            }
            else if (shown > _progress)
            {
                _progressBar.Numeric.Value = _progress;
            }
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_guestBtn);
            _soundManager.Subscribe(_facebookBtn);
            _guestBtn.Clicked += () => Choose(CredentialType.Guest);
            _facebookBtn.Clicked += () => Choose(CredentialType.Facebook);
            SwitchToState(State.Loading);
        }

        private void Choose(CredentialType credentialType)
        {
            var credentials = _credentials;
            _credentials = null;
            if (credentials != null)
            {
                credentials.TrySetResult(credentialType);
            }
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _loginPanel = _sceneObject.FindById<SceneObject>(FastString.Make("LoginPanel"));
            _loadingPanel = _sceneObject.FindById<SceneObject>(FastString.Make("LoadingPanel"));
            _guestBtn = _loginPanel.FindById<Button>(FastString.Make("GuestBtn"));
            _facebookBtn = _loginPanel.FindById<Button>(FastString.Make("FacebookBtn"));
            _bonus = _loginPanel.FindById<TextSceneObject>(FastString.Make("Bonus"));
            _progressBar = _loadingPanel.FindById<ProgressBar>(FastString.Make("ProgressBar"));
        }
    }
}
