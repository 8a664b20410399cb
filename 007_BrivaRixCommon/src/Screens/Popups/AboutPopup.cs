/*
 * Shows an about popup whose links open through IBrowser. The dependency-injecting constructor
 * chains to the content-manager constructor and stores the services the click handlers need.
 * InitializeComponents binds the fields to scene children by id, and OnInitialized attaches sounds
 * and click handlers to four link buttons. Callers chain WithOptions to fill in the version and
 * make the website text tappable, and WithTrs to pick a scene state. All but one link target are
 * read from DynamicConfig at click time, and the support link is assembled from device, session
 * and user-settings values.
 */
using Evtero;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Slots.Common;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Helpers;
using BrivaRix.Common.Utils;
using Slots.Common.Analytics;

namespace BrivaRix.Common.Screens.Popups
{
    [SceneResource("Popups/About.object", ScreenConstructor.SharedCM)]
    public class AboutPopup : Popup<Unit>
    {
        private readonly IBrowser _browser;
        private readonly GameSession _gameSession;
        private readonly IDeviceInfo _deviceInfo;
        private readonly UserSettings _userSettings;
        private readonly DynamicConfig _config;

        private TextSceneObject _str1Text;
        private TextSceneObject _str2Text;
        private TextSceneObject _str0Text;
        private SceneObject _versionObj;
        private Button _privacyPolicyBtn;
        private Button _termsOfServiceBtn;
        private Button _customerSupportBtn;
        private Button _trsBtn;
        private Button _closeBtn;
        private TextSceneObject _versionText;
        private TextSceneObject _privacyPolicyBtnBtnName;
        private TextSceneObject _termsOfServiceBtnBtnName;
        private TextSceneObject _customerSupportBtnBtnName;

        /// <summary>
        /// Passes the shared content manager on to the scene-loading constructor, then keeps the
        /// services that are read only when a link is clicked.
        /// </summary>
        public AboutPopup(UserSettings userSettings, DynamicConfig config, IBrowser browser, Evtero.Content.IContentManager sharedContentManager, GameSession gameSession, IDeviceInfo deviceInfo)
            : this(sharedContentManager)
        {
            _userSettings = userSettings;
            _config = config;
            _browser = browser;
            _gameSession = gameSession;
            _deviceInfo = deviceInfo;
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // CloseBtn gets its sound and close handler in the base OnInitialized, so only the
            // four link buttons are wired here.
            _soundManager.Subscribe(_customerSupportBtn);
            _soundManager.Subscribe(_privacyPolicyBtn);
            _soundManager.Subscribe(_termsOfServiceBtn);
            _soundManager.Subscribe(_trsBtn);

            _trsBtn.Clicked += TrsBtnOnClicked;
            _customerSupportBtn.Clicked += CustomerSupportBtnOnClicked;
            _privacyPolicyBtn.Clicked += PrivacyPolicyOnClicked;
            _termsOfServiceBtn.Clicked += ServiceOfServiceBtnOnClicked;
        }

        private void TrsBtnOnClicked()
        {
            _browser.BrowseUri("http://www.loyalty-club.example/rules.html");
        }

        public AboutPopup WithOptions(string version)
        {
            // Writes to fields bound in InitializeComponents and returns this, so it chains with
            // WithTrs.
            _versionText.Text = "Version " + version;
            _str1Text.Text = _config.Get<string>("about:website_name");
            _str1Text.IsTouchable = true;
            _str1Text.Touch += SiteLinkOnTouch;
            // The touch area starts at the text's origin and covers its full model size, so a tap
            // anywhere on the text opens the website.
            _str1Text.TouchableArea = new Rectangle(0, 0, _str1Text.Model.Size.Width, _str1Text.Model.Size.Height);
            return this;
        }

        public AboutPopup WithTrs(bool enabled)
        {
            // Posts "trs_on" when enabled and "default" otherwise; the scene's state machine
            // decides what each state shows.
            _sceneObject.PostStateMachineEvent(enabled ? "trs_on" : "default");
            return this;
        }

        private void SiteLinkOnTouch(SceneObject sceneObject, Evtero.Input.Touch touch)
        {
            // The URL is read from config on every tap rather than cached.
            var url = _config.Get<string>("about:website_url");
            _browser.BrowseUri(url);
        }

        private void ServiceOfServiceBtnOnClicked()
        {
            var url = _config.Get<string>("about:terms_url");
            _browser.BrowseUri(url);
        }

        private void PrivacyPolicyOnClicked()
        {
            var url = _config.Get<string>("about:privacy_policy_url");
            _browser.BrowseUri(url);
        }

        private void CustomerSupportBtnOnClicked()
        {
            string url = _config.Get<string>("servers:support_start_page");

            var uriBuilder = new UriQueryBuilder(url);

            uriBuilder.AppendArgument("game_id", 4);

            // Authentication decides three things below: which client type is sent, whether
            // app_mode is "sa" or "sn", and whether user_id is appended.
            bool isAuthenticated = _gameSession.AuthenticationState == AuthenticationState.Authenticated;
            SocialNetworkUserInfo socialNetworkUserInfo = _userSettings.SocialNetworkUserInfo;

            // Name, sn_id and email are added only when social network info exists; name is the
            // first and last name joined by one space.
            if (socialNetworkUserInfo != null)
            {
                uriBuilder.AppendArgument("name", socialNetworkUserInfo.FirstName + " " + socialNetworkUserInfo.LastName).AppendArgument("sn_id", socialNetworkUserInfo.Id).AppendArgument("email", socialNetworkUserInfo.Email);
            }

            // The device type enum name is lower-cased before it is sent; user_id goes through
            // AppendArgumentIf, so it is added only when isAuthenticated is true.
            uriBuilder.AppendArgument("lang", "en")
                .AppendArgument("app_version", _deviceInfo.ApplicationVersion)
                .AppendArgument("guid", _userSettings.Guid)
                .AppendArgument("client_type_id", (int)(isAuthenticated ? _deviceInfo.StandaloneClientType : _deviceInfo.SocialNetworkClientType))
                .AppendArgument("os_version", _deviceInfo.OsVersion)
                .AppendArgument("platform_name", _deviceInfo.OsName)
                .AppendArgument("device_type", _deviceInfo.ResourcesDeviceType.ToString().ToLower())
                .AppendArgument("device_model", _deviceInfo.DeviceName)
                .AppendArgument("app_mode", isAuthenticated ? "sa" : "sn")
                .AppendArgumentIf(isAuthenticated, "user_id", _gameSession.SessionInfo.userDbId);

            var result = uriBuilder.Build();

            _browser.BrowseUri(result);

            // The analytics event is recorded after the browser call returns.
            Analytics.Instance.SupportPageOpened();
        }

        /// <summary>
        /// Also the target of the dependency-injecting constructor; it passes the fixed scene name
        /// to the base screen.
        /// </summary>
        public AboutPopup(Evtero.Content.IContentManager popupContentManager)
            : base(popupContentManager, "About.object")
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            this._str1Text = this._sceneObject.FindById<TextSceneObject>(FastString.Make("Str1Text"));
            this._str2Text = this._sceneObject.FindById<TextSceneObject>(FastString.Make("Str2Text"));
            this._str0Text = this._sceneObject.FindById<TextSceneObject>(FastString.Make("Str0Text"));
            this._versionObj = this._sceneObject.FindById<SceneObject>(FastString.Make("VersionObj"));
            this._privacyPolicyBtn = this._sceneObject.FindById<Button>(FastString.Make("PrivacyPolicyBtn"));
            this._termsOfServiceBtn = this._sceneObject.FindById<Button>(FastString.Make("TermsOfServiceBtn"));
            this._customerSupportBtn = this._sceneObject.FindById<Button>(FastString.Make("CustomerSupportBtn"));
            this._trsBtn = this._sceneObject.FindById<Button>(FastString.Make("TRSBtn"));
            this._closeBtn = this._sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
            // The version text and the three BtnName texts are looked up inside their parent
            // objects rather than from the popup root, so each button can reuse the id BtnName.
            this._versionText = this._versionObj.FindById<TextSceneObject>(FastString.Make("VersionText"));
            this._privacyPolicyBtnBtnName = this._privacyPolicyBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            this._termsOfServiceBtnBtnName = this._termsOfServiceBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            this._customerSupportBtnBtnName = this._customerSupportBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
        }
    }
}
