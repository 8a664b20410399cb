/*
 * Builds a settings popup that shows sound and notification toggles, the player's ID, the
 * social-network connection state and account actions, and closes with a SettingsPopupResult.
 * InitializeComponents looks up the widgets by id. OnInitialized wires click handlers and fixed
 * labels. The owner then calls ApplySettings to load current values and pick the visual states.
 * The sound and notification checkboxes store "off" in Down, so every read inverts it. Sign-out,
 * connect and close end the popup with a snapshot of both toggles, while enter-token and info
 * clicks are only raised as events for the owner to handle.
 */
using System;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Slots.Common.Analytics;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Plugin;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups
{
    [SceneResource("Popups/Settings.object", ScreenConstructor.SharedCM)]
    public class SettingsPopup : Popup<SettingsPopupResult>
    {
        /// <summary>
        /// Used by the clipboard and notification handlers to build follow-up popups; set only by
        /// the four-argument constructor.
        /// </summary>
        private readonly ScreenFactory _screenFactory;
        private readonly IUserAvatarLoader _userAvatarLoader;
        private readonly IClipboardManager _clipboardManager;
        /// <summary>
        /// Receives the new sound flag on each sound toggle; set by ApplySettings and cleared in
        /// OnClosing.
        /// </summary>
        private Action<bool> _soundsEnabledChangedCallback;
        /// <summary>
        /// The account ID that is shown and copied to the clipboard; it stays 0 until ApplySettings
        /// sets it.
        /// </summary>
        private long _userDbId;
        private SceneObject _connectType;
        private Button _closeBtn;
        private TextSceneObject _titleText;
        private Button _infoBtn;
        private Button _enterTokenBtn;
        private CheckBox _socialFeaturesBtn;
        private Button _copyToClipboardBtn;
        private Button _signOutBtn;
        private Button _connectBtn;
        private TextSceneObject _idText;
        private TextSceneObject _freeUpStorageText;
        private TextSceneObject _soundsText;
        private TextSceneObject _notificationText;
        private SceneObject _userAva;
        private TextSceneObject _restoreMyAccountText;
        private TTFSceneObject _nameText;
        private TextSceneObject _loginText;
        private TextSceneObject _socialFeaturesText;
        private CheckBox _notificationBtn;
        private CheckBox _soundBtn;
        private TextSceneObject _bonus;
        private TextSceneObject _ftext;
        private TextSceneObject _infoBtnBtnName;
        private TextSceneObject _enterTokenBtnBtnName;
        private TextSceneObject _copyToClipboardBtnBtnName;
        private TextSceneObject _signOutBtnBtnName;
        private TextSceneObject _connectBtnBtnName;
        private TextSceneObject _socialFeaturesBtnBtnName0;
        private TextSceneObject _notificationBtnBtnName0;
        private TextSceneObject _soundBtnBtnName0;

        /// <summary>
        /// Event names posted to the ConnectType state machine to choose the connected or
        /// not-connected layout, each with or without the storage section.
        /// </summary>
        private static class LoggedInState
        {
            internal static readonly FastString Connected = FastString.Make("connected");
            internal static readonly FastString ConnectedWithStorage = FastString.Make("connected_upstorage");
            internal static readonly FastString NotConnected = FastString.Make("not_connected");
            internal static readonly FastString NotConnectedWithStorage = FastString.Make("not_connected_upstorage");
        }

        /// <summary>
        /// Event names posted to the connect button's state machine: Yes when a connect reward is
        /// offered, No otherwise.
        /// </summary>
        private static class FacebookRewardState
        {
            internal static readonly FastString Yes = FastString.Make("up2");
            internal static readonly FastString No = FastString.Make("up");
        }

        /// <summary>
        /// Chains to the one-argument constructor for the scene setup, then stores the services the
        /// click handlers call.
        /// </summary>
        public SettingsPopup(
            IContentManager sharedContentManager,
            ScreenFactory screenFactory,
            IUserAvatarLoader userAvatarLoader,
            IClipboardManager clipboardManager)
            : this(sharedContentManager)
        {
            _screenFactory = screenFactory;
            _userAvatarLoader = userAvatarLoader;
            _clipboardManager = clipboardManager;
        }

        /// <summary>
        /// Leaves the screen factory, avatar loader and clipboard manager unset, so the handlers
        /// that use them rely on the four-argument constructor.
        /// </summary>
        public SettingsPopup(IContentManager popupContentManager)
            : base(popupContentManager, "Settings.object") 
        { 
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // ConnectType is found first because most widgets are searched inside it; the bonus
            // and Ftext labels are looked up inside the connect button instead.
            _connectType = _sceneObject.FindById<SceneObject>(FastString.Make("ConnectType"));
            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
            _titleText = _connectType.FindById<TextSceneObject>(FastString.Make("TitleText"));
            _infoBtn = _connectType.FindById<Button>(FastString.Make("InfoBtn"));
            _enterTokenBtn = _connectType.FindById<Button>(FastString.Make("EnterTokenBtn"));
            _socialFeaturesBtn = _connectType.FindById<CheckBox>(FastString.Make("SocialFeaturesBtn"));
            _copyToClipboardBtn = _connectType.FindById<Button>(FastString.Make("CopyToClipboardBtn"));
            _signOutBtn = _connectType.FindById<Button>(FastString.Make("SignOutBtn"));
            _connectBtn = _connectType.FindById<Button>(FastString.Make("ConnectBtn"));
            _idText = _connectType.FindById<TextSceneObject>(FastString.Make("IdText"));
            _freeUpStorageText = _connectType.FindById<TextSceneObject>(FastString.Make("FreeUpStorageText"));
            _soundsText = _connectType.FindById<TextSceneObject>(FastString.Make("SoundsText"));
            _notificationText = _connectType.FindById<TextSceneObject>(FastString.Make("NotificationText"));
            _userAva = _connectType.FindById<SceneObject>(FastString.Make("UserAva"));
            _restoreMyAccountText = _connectType.FindById<TextSceneObject>(FastString.Make("RestoreMyAccountText"));
            _nameText = _connectType.FindById<TTFSceneObject>(FastString.Make("NameText"));
            _loginText = _connectType.FindById<TextSceneObject>(FastString.Make("LoginText"));
            _socialFeaturesText = _connectType.FindById<TextSceneObject>(FastString.Make("SocialFeaturesText"));
            _notificationBtn = _connectType.FindById<CheckBox>(FastString.Make("NotificationBtn"));
            _soundBtn = _connectType.FindById<CheckBox>(FastString.Make("SoundBtn"));
            _bonus = _connectBtn.FindById<TextSceneObject>(FastString.Make("bonus"));
            _ftext = _connectBtn.FindById<TextSceneObject>(FastString.Make("Ftext"));
            // Each button's caption is a child named BtnName (BtnName0 on checkboxes), so the
            // parent button must already be found.
            _infoBtnBtnName = _infoBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _enterTokenBtnBtnName = _enterTokenBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _copyToClipboardBtnBtnName = _copyToClipboardBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _signOutBtnBtnName = _signOutBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _connectBtnBtnName = _connectBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _socialFeaturesBtnBtnName0 = _socialFeaturesBtn.FindById<TextSceneObject>(FastString.Make("BtnName0"));
            _notificationBtnBtnName0 = _notificationBtn.FindById<TextSceneObject>(FastString.Make("BtnName0"));
            _soundBtnBtnName0 = _soundBtn.FindById<TextSceneObject>(FastString.Make("BtnName0"));
        }

        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscriber does not
        /// throw.
        /// </summary>
        public event Action EnterTokenClick = () => {}; 
        public event Action FreeUpStorageInfoClick = () => {}; 
        
        private void EnterTokenBtnOnClicked()
        {
            EnterTokenClick();
        }

        private void FreeUpStorageInfoBtnClicked()
        {
            FreeUpStorageInfoClick();
        }
        
        /// <summary>
        /// Copies the ID as decimal text, then shows a confirmation popup; a cancellation from
        /// either await is swallowed so it does not escape this async void handler.
        /// </summary>
        private async void CopyToClipboardBtnOnClicked()
        {
            try
            {
                _clipboardManager.CopyText(_userDbId.ToString());
                var popup = await _screenFactory.ClipboardSuccessPopup();
                await ShowModal(popup);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Handlers are attached here once per instance. Every clickable except Info is also
        /// subscribed to the sound manager, and the captions set in code replace whatever text the
        /// scene holds.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            _notificationBtn.Clicked += NotificationBtnOnClicked;
            _soundManager.Subscribe(_notificationBtn);
            _soundBtn.Clicked += SoundBtnOnClicked;
            _soundManager.Subscribe(_soundBtn);
            _soundManager.Subscribe(_signOutBtn);
            _signOutBtn.Clicked += SignOutButtonOnClicked;
            _soundManager.Subscribe(_connectBtn);
            _connectBtn.Clicked += ConnectBtnOnClicked;
            _soundManager.Subscribe(_copyToClipboardBtn);
            _copyToClipboardBtn.Clicked += CopyToClipboardBtnOnClicked;
            _soundManager.Subscribe(_enterTokenBtn);
            _enterTokenBtn.Clicked += EnterTokenBtnOnClicked;

            _connectBtnBtnName.Text = "CONNECT";
            _enterTokenBtnBtnName.Text = "ENTER TOKEN";
            _signOutBtnBtnName.Text = "SIGN OUT";
            _copyToClipboardBtnBtnName.Text = "COPY TO CLIPBOARD";
            _infoBtn.Clicked += FreeUpStorageInfoBtnClicked;
            _freeUpStorageText.Text = "Free Up Storage";
            _infoBtnBtnName.Text = "INFO";
        }

        /// <summary>
        /// The close button ends the popup with a Close result that still carries the current
        /// toggle values.
        /// </summary>
        protected override void OnClosePopupCliked()
        {
            var result = CreateResult(SettingsPopupResultType.Close);
            DoClose(result);
        }

        private async void NotificationBtnOnClicked()
        {
            try
            {
                // Down set means notifications are off; if they are on after the click, nothing is
                // shown.
                var flag = !_notificationBtn.Down;
                if (flag)
                {
                    return;
                }
                 
                // Turning notifications off shows a dialog telling the user to change their
                // settings; the checkbox stays off.
                var dialog = await _screenFactory.GetGenericPopup();
                dialog.WithTitle("NOTIFICATIONS ARE OFF")
                    .WithText("To get messages from us,", "please change your settings")
                    .WithButtons("OK");

                await ShowModal(dialog);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void SoundBtnOnClicked()
        {
            // Down is inverted to mean "sound on". The callback is null before ApplySettings and
            // after closing, hence the null-conditional call.
            var sound = !_soundBtn.Down;
            _soundsEnabledChangedCallback?.Invoke(sound);
        }

        private void SignOutButtonOnClicked()
        {
            // The analytics event is sent before the popup closes with a Logout result.
            Slots.Common.Analytics.Analytics.Instance.UserLoggedOutInSettings();
            var result = CreateResult(SettingsPopupResultType.Logout);
            DoClose(result);
        }
      
        private void ConnectBtnOnClicked()
        {
            // The analytics event is sent before the popup closes with a ConnectToFacebook result.
            Slots.Common.Analytics.Analytics.Instance.UserLoggedInInSettings();
            var result = CreateResult(SettingsPopupResultType.ConnectToFacebook);
            DoClose(result);
        }
        
        private SettingsPopupResult CreateResult(SettingsPopupResultType type)
        {
            // Snapshot of both toggles at close time; for example, a sound checkbox with Down true
            // gives SoundOn false.
            return new SettingsPopupResult(type, !_soundBtn.Down, !_notificationBtn.Down);
        }
        
        /// <summary>
        /// Needs InitializeComponents to have run, since it writes to the looked-up widgets, and
        /// returns the popup for chaining. Example: isSaMode false with user info and
        /// canMachineManagement true posts connected_upstorage and loads the avatar, while isSaMode
        /// true posts a not-connected state even when user info is given.
        /// </summary>
        public SettingsPopup ApplySettings(bool sound, Action<bool> soundsEnabledChangedCallback, 
            bool notifications, bool isSaMode, SocialNetworkUserInfo snUserInfo, 
            long facebookRewardCoins, long userDbId, bool canRestoreAccount, bool canMachineManagement)
        {
            _soundsEnabledChangedCallback = soundsEnabledChangedCallback;
            _soundBtn.Down = !sound;
            _notificationBtn.Down = !notifications;
            _userDbId = userDbId;
            // A zero or negative ID leaves the ID text as the scene has it.
            if (userDbId > 0)
            {
                _idText.Text = "My ID: " + userDbId;
            }

            if (!isSaMode && snUserInfo != null)
            {
                _connectType.PostStateMachineEvent(canMachineManagement ? LoggedInState.ConnectedWithStorage : LoggedInState.Connected);
                _nameText.Text = string.Format("{0} {1}", snUserInfo.FirstName, snUserInfo.LastName);
                LoadAvatarAsync();
            }
            else
            {
                _connectType.PostStateMachineEvent(canMachineManagement ? LoggedInState.NotConnectedWithStorage: LoggedInState.NotConnected);
            }
            // Only a positive reward fills the bonus text and posts Yes; otherwise No is posted
            // and the bonus text is left untouched.
            if (facebookRewardCoins > 0)
            {
               _bonus.Text = string.Format("+ ${0} Bonus", facebookRewardCoins.ToCommaSeparatedString());
               _connectBtn.PostStateMachineEvent(FacebookRewardState.Yes);
            }
            else
            {
               _connectBtn.PostStateMachineEvent(FacebookRewardState.No);
            }
            // The Enter Token button and the restore-account label are shown or hidden together.
            _enterTokenBtn.Hidden = !canRestoreAccount;
            _restoreMyAccountText.Hidden = !canRestoreAccount;

            return this;
        }

        /// <summary>
        /// Started without awaiting from ApplySettings. Old children are removed first, so the slot
        /// stays empty while loading and stays empty if the loader returns null; the request uses
        /// the slot's model size.
        /// </summary>
        private async void LoadAvatarAsync()
        {
            _userAva.RemoveAllChildren();
            var logo = await _userAvatarLoader.LoadAsync(_userAva.Model.Size);

            if (logo != null)
            {
                _userAva.SetSingleChild(logo);
            }
        }

        /// <summary>
        /// Dropping the callback stops sound toggles from reaching the owner after the popup
        /// closes.
        /// </summary>
        protected override void OnClosing()
        {
            base.OnClosing();
            _soundsEnabledChangedCallback = null;
        }
    }
}
