using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.Src;
using Evtero;
using System.Threading.Tasks;

namespace Facebook
{
	public enum SessionOpenState 
	{
		/// <summary>
		/// Used where no session object exists at all, distinct from a closed session.
		/// </summary>
		NotExist = -1,
		
		/** The session is opened, or has successfully been created and is ready for use. */
		Opened = 0,

		/** The session is closed, or a create failed; the session may not be used to make Facebook calls.*/
		Closed = 1,
	}

	public interface IFacebook
	{
		SessionOpenState OpenState { get; }

		string ApplicationID { get; set; }

		string AccessToken { get; }

		bool IsNoInternetException(Exception ex);

		/// <summary>
		/// This funnction performed two stages
		/// 1. Restore saved session
		/// 2. Open restored session (without UI)
		/// </summary>
		Task<FacebookSession> RestoreSessionFromCache();

		/// <summary>
		/// Stage 2: Open restored session (without UI)
		/// </summary>
		/// <param name="restoredSession">Restored session.</param>
		Task<Unit> OpenRestoredSession(FacebookSession restoredSession);

		/// <summary>
		/// Authenticate with Facebook
		/// </summary>
		/// <param name="readPermissions">Read permissions requested</param>
		Task<Unit> Authenticate(IList<string> readPermissions, bool rerequestPermissions = false);

		/// <summary>
		/// Facebook login request for publish permissions and audience
		/// </summary>
		/// <param name="permissions">Permissions.</param>		
		Task<Unit> RequestNewPermissions(IList<string> permissions);

		Task<IList<string>> GetPermissions();
		Task<List<string>> CheckPermissions(IList<string> permissions);

		/// <summary>
		/// Logout from current Facebook session
		/// </summary>
		Task<Unit> Logout();

		/// <summary>
		/// Posts to wall.
		/// </summary>
		/// <param name="parameters">Parameters.</param>
		Task<Unit> PostToWall(IDictionary<string, object> parameters);

		/// <summary>
		/// Performs the facebook me request.
		/// </summary>
		/// <returns>The facebook me request.</returns>
		Task<FacebookUser> DoRequestMe();

		/// <summary>
		/// facebookIDs pre-select recipients; showSelector controls whether the friend picker is
		/// shown.
		/// </summary>
		Task<Unit> ShowRequestDialog(string dialogMessage, IList<string> facebookIDs, IDictionary<string, string> additionalParams, bool showSelector);
		Task<FacebookFriend[]> GetFriends();

		/// <summary>
		/// Gets the invitable friends.
		/// 
		/// Ref: https://developers.facebook.com/docs/graph-api/reference/v2.0/user/invitable_friends
		/// </summary>
		/// <returns>The invitable friends.</returns>
		/// <param name="width">avatar width. (Default: 50px).</param>
		/// <param name="height">avatar height. (Default: 50px).</param>
		Task<FacebookFriend[]> GetInvitableFriends(int width = 0, int height = 0, List<string> invitedFriends = null);
		/// <summary>
		/// Logs a free-form string; no format is required by this interface.
		/// </summary>
		void LogFBEvent(string logInfo);

		string GetUserAvatarUri(string userSnId, int width, int height);
		bool IsLogged();
	}


	public enum FacebookLoginState 
	{
		None,
		Authentication,
		/// <summary>
		/// Request for more permission(s) due to unavailable of requested permissions
		/// </summary>
		RequestingNewPermissions,
		Logout,
		OpenningRestored
	}

	/// <summary>
	/// Facebook app dialog's openning behavior, equivalent to SessionDefaultAudience 
	/// </summary>
	public enum FacebookOpenningBehavior 
	{
		/// <summary>
		/// If the Fb app is installed and supports the operation, use the Fb app to
		/// perform the operation.
		/// </summary>				 
		ApplicationIfAvailable,

		/// <summary>
		/// Suppress any attempts to use the Facebook SDK to perform an operation (e.g.
		/// logging in or showing a Fb dialog) using other Fb apps that might be installed
		/// on the device.
		/// </summary>
		SupressApplication,
		
		/// <summary>
		/// Require that the operation be performed via the Facebook SDK by launching the
		/// Fb app (if installed). If the Fb app is not installed or the version doesn't
		/// support the operation, an exception should be thrown.
		/// </summary>
		ApplicationOnly
	}

}
