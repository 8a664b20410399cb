/*
 * Wraps the Xamarin Facebook Session API so each operation returns a Task. Authenticate,
 * RequestNewPermissions, Logout and OpenSession each create a fresh TaskCompletionSource, set
 * _loginState and start an SDK call that passes this controller as the status callback. The SDK
 * later invokes Call, which uses _loginState to pick the handler that completes the matching task
 * and resets the state to None. Because a single _loginState routes every callback, starting a new
 * operation before the previous callback arrives sends later callbacks to the new operation's
 * handler. Activity lifecycle events attached in Start are forwarded to UiLifecycleHelper, and the
 * login state and session are saved and restored across activity recreation; activity results
 * carrying the friend picker request code complete the friend picker task instead of reaching the
 * session.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Evtero.Android;
using Evtero.JSON;
using System.Threading.Tasks;
using Evtero;

namespace Facebook.Android
{
	/// <summary>
	/// Derives from Java.Lang.Object so it can be handed to the Java SDK as a
	/// Session.IStatusCallback; the constructor calls Start, so activity handlers are attached as
	/// soon as an instance exists.
	/// </summary>
	public class AndroidFacebookController : Java.Lang.Object, Xamarin.Facebook.Session.IStatusCallback
	{
		readonly AndroidActivity _activity;
		
		bool _isOpened;
		public bool IsOpened {
			get { return _isOpened; }
		}
		
		/// <summary>
		/// OnActivityResult treats every result with request code 0 as a friend picker result and
		/// does not forward it to Session.OnActivityResult.
		/// </summary>
		public const int REQUEST_CODE_FRIENDPICKER = 0;
		/// <summary>
		/// Keys under which OnSaveInstanseState stores, and OnCreate reads back, the login state
		/// and the serialized session.
		/// </summary>
		const string RESTORE_STATE_LOGIN_STATE = "restore_state_login_state";
		const string RESTORE_STATE_SESSION = "restore_state_session";
		
		Xamarin.Facebook.UiLifecycleHelper _uiHelper;
		
		/// <summary>
		/// Reads and writes the SDK's process-wide ActiveSession, so assigning it replaces the
		/// session seen by any other code using the SDK.
		/// </summary>
		Xamarin.Facebook.Session Session {
			get { return Xamarin.Facebook.Session.ActiveSession; }
			set { Xamarin.Facebook.Session.ActiveSession = value; }
		}
		
		/// <summary>
		/// Selects which handler Call routes the next status change to; it is persisted as an int
		/// across activity recreation.
		/// </summary>
		FacebookLoginState _loginState;
		TaskCompletionSource<Unit> _authenticateSource;
		TaskCompletionSource<Unit> _requestingNewPermissionsSource;
		TaskCompletionSource<Unit> _logoutSource;
		TaskCompletionSource<Unit> _openRestoredSource;
		TaskCompletionSource<IList<string>> _friendpickerSource;
		
		public AndroidFacebookController (AndroidActivity activity)
		{
			_activity = activity;
			
			// The helper is given this controller as its status callback, so state changes it
			// reports also arrive in Call.
			_uiHelper = new Xamarin.Facebook.UiLifecycleHelper(activity, this);
			Start();
		}
		
		static Xamarin.Facebook.SessionLoginBehavior ToSessionLoginBehavior (FacebookOpenningBehavior loginBehavior)
		{
			switch (loginBehavior) {
			case FacebookOpenningBehavior.ApplicationOnly:
				return Xamarin.Facebook.SessionLoginBehavior.SsoOnly;
			case FacebookOpenningBehavior.ApplicationIfAvailable:
				return Xamarin.Facebook.SessionLoginBehavior.SsoWithFallback;
			case FacebookOpenningBehavior.SupressApplication:
				return Xamarin.Facebook.SessionLoginBehavior.SuppressSso;
			default:
				return Xamarin.Facebook.SessionLoginBehavior.SsoWithFallback;
			}
		}
		
		/// <summary>
		/// Maps by offset from Result.Ok, where Ok is -1, Canceled 0 and FirstUser 1. Canceled
		/// gives 0 - (-1) = 1 and returns 0; any value outside these three, such as 2 (offset 3),
		/// also returns 0.
		/// </summary>
		static int ResultToCode (global::Android.App.Result result)
		{
			switch (result - Result.Ok) {
			case 0:
				return (int)Result.Ok;
			case 1:
				return (int)Result.Canceled;
			case 2:
				return (int)Result.FirstUser;
			default:
				return 0;
			}
		}
		
		/// <summary>
		/// Completes synchronously. The result is null unless the built session already loaded a
		/// cached token (CreatedTokenLoaded), in which case that session becomes active but is not
		/// opened; pass the result to OpenSession to open it.
		/// </summary>
		public Task<FacebookSession> RestoreSessionFromCache (string applicationId)
		{
			var source = new TaskCompletionSource<FacebookSession>();
			FacebookSession retSession = null;
				
			var cachedSessionBuilder = new Xamarin.Facebook.Session.Builder(_activity);
			cachedSessionBuilder.SetApplicationId(applicationId);
			
			var cachedSession = cachedSessionBuilder.Build();
			
			if (cachedSession.State == Xamarin.Facebook.SessionState.CreatedTokenLoaded) {
				Session = cachedSession;
				retSession = new FacebookSession(cachedSession);
			}
			
			source.SetResult(retSession);
			
			return source.Task;
		}
		
		/// <summary>
		/// session.Session must hold a Xamarin.Facebook.Session; the task completes in
		/// OpenRestoredCall.
		/// </summary>
		public Task<Unit> OpenSession (FacebookSession session)
		{
			_openRestoredSource = new TaskCompletionSource<Unit>();
			
			var s = session.Session as Xamarin.Facebook.Session;
			// Set before Open so any callback raised by opening is routed to OpenRestoredCall.
			_loginState = FacebookLoginState.OpenningRestored;
			
			// Rebuilds the token from the cached token string and permissions, passing null for
			// both date arguments.
			var accessToken = Xamarin.Facebook.AccessToken.CreateFromExistingAccessToken(s.AccessToken, null, null, Xamarin.Facebook.AccessTokenSource.None, s.Permissions);
			s.Open(accessToken, this);

			return _openRestoredSource.Task;
		}
		
		/// <summary>
		/// Replaces any current session with a new one for the given application id and opens it
		/// for read; the task completes or fails in AuthenticationCall.
		/// </summary>
		public Task<Unit> Authenticate (FacebookOpenningBehavior loginBehavior, string applicationId, IList<string> permissions)
		{
			_authenticateSource = new TaskCompletionSource<Unit>();
			
			_loginState = FacebookLoginState.Authentication;
			
			if (Session != null) {
				// The callback is removed before closing; otherwise the old session's Closed
				// change would reach AuthenticationCall, which already sees state Authentication,
				// and fail the new task.
				Session.RemoveCallback(this);
				Session.CloseAndClearTokenInformation();
			}
			
			var builder = new Xamarin.Facebook.Session.Builder(_activity);
			builder.SetApplicationId(applicationId);
			
			Session = builder.Build();
	        var openRequest = new Xamarin.Facebook.Session.OpenRequest(_activity);
			
			// A null or empty list leaves the open request without explicit permissions.
			if (permissions != null && permissions.Count > 0) {
				openRequest.SetPermissions(permissions);
			}
	        openRequest.SetCallback(this);
			openRequest.SetLoginBehavior(ToSessionLoginBehavior(loginBehavior));
			
			Session.OpenForRead(openRequest);
	        
			return _authenticateSource.Task;
		}
		
		/// <summary>
		/// Asks the current Session for publish permissions, so a Session must already exist;
		/// success is only reported on OpenedTokenUpdated in RequestingNewPermissionsCall.
		/// </summary>
		public Task<Unit> RequestNewPermissions (FacebookOpenningBehavior loginBehavior, IList<string> permissions)
		{
			_requestingNewPermissionsSource = new TaskCompletionSource<Unit>();

			_loginState = FacebookLoginState.RequestingNewPermissions;
						
			var newPermissionsRequest = new Xamarin.Facebook.Session.NewPermissionsRequest(_activity, permissions);
			newPermissionsRequest.SetLoginBehavior(ToSessionLoginBehavior(loginBehavior));
			newPermissionsRequest.SetCallback(this);
			
			Session.RequestNewPublishPermissions(newPermissionsRequest);
	        
			return _requestingNewPermissionsSource.Task;
		}
		
		/// <summary>
		/// With no open session the task completes at once; otherwise it completes when LogoutCall
		/// sees Closed.
		/// </summary>
		public Task<Unit> Logout ()
		{
			_logoutSource = new TaskCompletionSource<Unit>();
			
			_loginState = FacebookLoginState.Logout;
			
			if (Session != null && Session.IsOpened) {
				Session.CloseAndClearTokenInformation();
			} else {
				_logoutSource.SetResult (Unit.Nothing);
			}
			
			return _logoutSource.Task;
		}
		
		/// <summary>
		/// Only creates the pending task; the caller must start the picker activity with
		/// REQUEST_CODE_FRIENDPICKER so OnActivityResult can complete it.
		/// </summary>
		public Task<IList<string>> ProcessFriendpicker ()
		{
			_friendpickerSource = new TaskCompletionSource<IList<string>>();
			
			return _friendpickerSource.Task;
		}
		
		/// <summary>
		/// SDK status callback for every session opened or restored with this controller.
		/// </summary>
		public void Call (Xamarin.Facebook.Session session, Xamarin.Facebook.SessionState state, Java.Lang.Exception exception)
		{
			Console.WriteLine("Session Call state " + state);
			var exc = (Exception)null;
			// A cancellation from the SDK is wrapped as FacebookUserCancelledException with code
			// -1 so callers can tell a user cancel apart; other exceptions pass through unchanged.
			if (exception != null && exception is Xamarin.Facebook.FacebookOperationCanceledException) {
				exc = new FacebookUserCancelledException(((Java.Lang.Throwable)exception).Message, exception, -1);
			} else {
				exc = exception;
			}
			
			// When _loginState is None or any value not listed, the callback is ignored.
			switch (_loginState) {
			case FacebookLoginState.Authentication:
				AuthenticationCall (session, state, exc);
				break;
			case FacebookLoginState.RequestingNewPermissions:
				RequestingNewPermissionsCall (session, state, exc);
				break;
			case FacebookLoginState.Logout:
				LogoutCall (session, state, exc);
				break;
			case FacebookLoginState.OpenningRestored:
				OpenRestoredCall (session, state, exc);
				break;
			}
		}
		
		public void Close ()
		{
			_activity.Creating -= OnCreate;
			_activity.Stopping -= OnStop;
			_activity.Destroying -= OnDestroy;
			_activity.SavingInstanceState -= OnSaveInstanseState;
			_activity.ActivityResulting -= OnActivityResult;
			
			_isOpened = false;
		}
		
		public void Start ()
		{
			_activity.Creating += OnCreate;
			_activity.Stopping += OnStop;
			_activity.Destroying += OnDestroy;
			_activity.SavingInstanceState += OnSaveInstanseState;
			_activity.ActivityResulting += OnActivityResult;
			
			_isOpened = true;
		}
		
		/// <summary>
		/// A login state missing from the bundle falls back to 0, and a saved session is only
		/// restored when no session is active yet.
		/// </summary>
		void OnCreate (Bundle savedInstanceState)
		{
			_uiHelper.OnCreate(savedInstanceState);
			
			if (savedInstanceState != null) {
				
				_loginState = (FacebookLoginState)savedInstanceState.GetInt(RESTORE_STATE_LOGIN_STATE, 0);
				
				var stateBundle = savedInstanceState.GetBundle(RESTORE_STATE_SESSION);
				if (Session == null && stateBundle != null) {
					Session = Xamarin.Facebook.Session.RestoreSession(_activity, null, this, stateBundle);
				}
			}
		}
		
		void OnStop ()
		{
			_uiHelper.OnStop();
		}
		
		void OnPause ()
		{
			_uiHelper.OnPause();
		}
		
		void OnResume ()
		{
			_uiHelper.OnResume();
		}
		
		void OnDestroy ()
		{
			_uiHelper.OnDestroy();
		}
		
		/// <summary>
		/// Saves what OnCreate needs to resume routing callbacks after the activity is recreated.
		/// </summary>
		void OnSaveInstanseState (Bundle state)
		{
			if (_uiHelper != null) {
				_uiHelper.OnSaveInstanceState(state);
			}
			
			state.PutInt(RESTORE_STATE_LOGIN_STATE, (int)_loginState);
			
			var sessionStateBundle = new Bundle();
			
			Xamarin.Facebook.Session.SaveSession(Session, sessionStateBundle);
			
			state.PutBundle(RESTORE_STATE_SESSION, sessionStateBundle);
		}
		
		/// <summary>
		/// The result code is converted with ResultToCode before being passed to the SDK helper and
		/// the session.
		/// </summary>
		void OnActivityResult (ActivityResult activityResult)
		{
			var requestCode = activityResult.RequestCode;
			var resultCode = ResultToCode(activityResult.ResultCode);
			var data = activityResult.Data;
			_uiHelper.OnActivityResult(requestCode, resultCode, data);
			
			if (requestCode == REQUEST_CODE_FRIENDPICKER) {
				if (_friendpickerSource != null) {
					// On a non-Ok result the task faults here, so the TrySetResult below returns
					// false; for example, Canceled yields OperationCanceledException and no friend
					// list.
					if (activityResult.ResultCode != Result.Ok) {
						_friendpickerSource.TrySetException (new OperationCanceledException("Activity ResultToCode != OK"));
					}
					
					IList<string> selectedFriends = null;
					if (data != null) {
						// Key written by FacebookFriendsPickerActivity.FinishActivity; a result
						// without data, such as from the picker's back button, completes with
						// null.
						selectedFriends = data.GetStringArrayListExtra("extra_selection_friendlist");
					}
					
					_friendpickerSource.TrySetResult(selectedFriends);
				}
				
			} else if (Session != null) {
				Session.OnActivityResult(_activity, requestCode, resultCode, data);
			}
		}
		
		/// <summary>
		/// Opened stores the session and succeeds. Closed or ClosedLoginFailed faults the task with
		/// the SDK exception or an OperationCanceledException, then falls through so the state
		/// resets and TrySetResult is a no-op. Any other state returns and keeps waiting.
		/// </summary>
		void AuthenticationCall (Xamarin.Facebook.Session session, Xamarin.Facebook.SessionState state, Exception exception)
		{
			if (state == Xamarin.Facebook.SessionState.Opened) {
				Session = session;
				
			} else if (state == Xamarin.Facebook.SessionState.ClosedLoginFailed || state == Xamarin.Facebook.SessionState.Closed) {
				if (_authenticateSource == null) {
					return;
				}
				if (exception != null) {
					_authenticateSource.TrySetException (exception);
				} else {
					_authenticateSource.TrySetException (new OperationCanceledException("Session closed"));
				}
			} else {
				return;
			}
			
			_loginState = FacebookLoginState.None;
			
			if (_authenticateSource != null) {
				_authenticateSource.TrySetResult(Unit.Nothing);
			}
		}
		
		/// <summary>
		/// Only OpenedTokenUpdated counts as success. Opened, Closed or ClosedLoginFailed fault the
		/// task with an OperationCanceledException wrapping the given exception, then reset the
		/// state. Any other state is ignored.
		/// </summary>
		void RequestingNewPermissionsCall (Xamarin.Facebook.Session session, Xamarin.Facebook.SessionState state, Exception exception)
		{
			if (state == Xamarin.Facebook.SessionState.Opened || state == Xamarin.Facebook.SessionState.Closed || state == Xamarin.Facebook.SessionState.ClosedLoginFailed) {
				if (_requestingNewPermissionsSource != null) {
					_requestingNewPermissionsSource.TrySetException(new OperationCanceledException("Session not updated", exception));
				} else {
					return;
				}
			} else if (state != Xamarin.Facebook.SessionState.OpenedTokenUpdated) {
				return;
			}
			
			_loginState = FacebookLoginState.None;
			
			if (_requestingNewPermissionsSource != null) {
				_requestingNewPermissionsSource.TrySetResult(Unit.Nothing);
			}
		}
		
		/// <summary>
		/// Waits for Closed; other states leave the state and the task unchanged.
		/// </summary>
		void LogoutCall (Xamarin.Facebook.Session session, Xamarin.Facebook.SessionState state, Exception exception)
		{
			if (state == Xamarin.Facebook.SessionState.Closed) {
				_loginState = FacebookLoginState.None;
				
				if (_logoutSource != null) {
					_logoutSource.TrySetResult(Unit.Nothing);
				}
			}
		}
		
		/// <summary>
		/// Opened or OpenedTokenUpdated succeed and ClosedLoginFailed fails; any other state,
		/// including Closed, leaves the task pending and the state unchanged.
		/// </summary>
		void OpenRestoredCall (Xamarin.Facebook.Session session, Xamarin.Facebook.SessionState state, Exception exception)
		{
			if (state == Xamarin.Facebook.SessionState.Opened || state == Xamarin.Facebook.SessionState.OpenedTokenUpdated) {
				_loginState = FacebookLoginState.None;
				
				if (_openRestoredSource != null) {
					_openRestoredSource.TrySetResult(Unit.Nothing);
				}
			} else if (state == Xamarin.Facebook.SessionState.ClosedLoginFailed) {
				_loginState = FacebookLoginState.None;
				
				if (_openRestoredSource != null) {
					_openRestoredSource.TrySetException(new OperationCanceledException("Session couldn't be opened", exception));
				}
			}
		}
	}
}
