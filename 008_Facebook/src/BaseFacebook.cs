using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Evtero;
using Facebook.Src;

namespace Facebook
{
	/// <summary>
	/// A base, platform-independent class for the Facebook API wrapper client.
	/// </summary>
	public abstract class BaseFacebook : IFacebook
	{
		#region CONSTANS

		protected const string FRIENDS_GRAPH_PATH = "me/friends";
		protected const string INVITABLE_FRIENDS_GRAPH_PATH = "me/invitable_friends";
		protected const string PERMISSIONS_GRAPH_PATH = "me/permissions";
		protected const string WALL_POST_GRAPH_PATH = "me/feed";

		public const int LIMIT_FOR_BATCH = 50;

		/// <summary>
		/// Sent as a query string value; GetFriends appends it as "limit=200", so a user with more
		/// friends gets only the first 200.
		/// </summary>
		protected const string LIMIT_FRIENDS_COUNT = "200";
		protected const string LIMIT_FRIENDS_PARAMETER = "limit";
		protected const string EXCLUDE_PARAMETER = "excluded_ids";
		protected const string ME_PARAMETERS = "id,name,age_range,gender,first_name,last_name,email,picture";
		/// <summary>
		/// Format placeholders are width then height, e.g. width 100 and height 50 give
		/// "name,picture.width(100).height(50)".
		/// </summary>
		protected const string INVITABLE_PARAMETERS = "name,picture.width({0}).height({1})";
		
		public const string VERSION = "v2.2";
		/// <summary>
		/// Avatar links are built from this, so changing VERSION also changes every avatar URL.
		/// </summary>
		public const string GRAPH_API_PATH = "http://graph.facebook.com/"+VERSION;

		#endregion

		#region PROPERTIES

		public abstract SessionOpenState OpenState { get; protected set; }

		public abstract String ApplicationID { get;  set; }

		public abstract String AccessToken { get; protected set; }

		#endregion

		#region CONSTRUCTORS

		protected BaseFacebook()  {}

		#endregion

		/// <summary>
		/// Gets user's avatar Url.  
		/// </summary>
		/// <returns>The user avatar URI.</returns>
		/// <param name="userSnId">Avatar's user SnId.</param>
		/// <param name="width">Avatar width.</param>
		/// <param name="height">Avatar height.</param>
		public string GetUserAvatarUri (String userSnId, int width, int height)
		{
			// No encoding is applied to userSnId, so an id with reserved URL characters goes into
			// the path as is.
			return String.Format ("{0}/{1}/picture?width={2}&height={3}", GRAPH_API_PATH, userSnId, width, height);
		}

		/// <summary>
		/// Determines whether user is logged (If Session state is Opened).
		/// </summary>
		/// <returns><c>true</c> if this instance is logged; otherwise, <c>false</c>.</returns>
		public virtual bool IsLogged()
		{
			return OpenState == SessionOpenState.Opened;
		}

		#region GetUserFriends

		/// <summary>
		/// Gets the user friends. Friends will be limited to if the user has more than 200, by default.
		/// </summary>
		/// <returns>The friends.</returns>
		public virtual Task<FacebookFriend[]> GetFriends()
		{
			// The path and query are concatenated here because GetFriendsInternal expects an
			// already encoded path with parameters.
			return GetFriendsInternal(FRIENDS_GRAPH_PATH + "?" + LIMIT_FRIENDS_PARAMETER + "=" + LIMIT_FRIENDS_COUNT);
		}

		/// <summary>
		/// Gets the user invitable friends.
		/// </summary>
		/// <returns>The invitable friends.</returns>
		/// <param name="width">Width of friend's avatar.</param>
		/// <param name="height">Height of friend's avatar.</param>
		/// <param name="invitedFriends">Friends' list, already invited (they won't return in the invitable friends list).</param>
		public virtual Task<FacebookFriend[]> GetInvitableFriends(int width = 0, int height = 0, List<String> invitedFriends = null)
		{
			String searchParameter = null;
			String excludeParameter = null;
			// A null or empty list means no exclusion, so no "excluded_ids" key is sent at all.
			bool isNotEmptyExcludedFriends = invitedFriends != null && invitedFriends.Count != 0;
			if (isNotEmptyExcludedFriends) {
				excludeParameter = EXCLUDE_PARAMETER + "=" + GetExcludeParameter (invitedFriends);
			}
			// Fields are requested only when both sizes are non-zero; a single zero drops the
			// picture size and falls back to the default field set.
			if (width != 0 && height != 0) {
				searchParameter = "?fields=" + String.Format (INVITABLE_PARAMETERS, width, height);
				if (isNotEmptyExcludedFriends) {
					// The exclusion follows with "&" because "?fields=" has already opened the
					// query string.
					searchParameter += "&" + excludeParameter;
				}
			} else {
				if (isNotEmptyExcludedFriends) {
					// Without sizes the exclusion must open the query string itself.
					searchParameter = "?" + excludeParameter;
				}
			}
			// When neither sizes nor exclusions are given, searchParameter stays null and
			// concatenation yields just the bare path.
			return GetFriendsInternal (INVITABLE_FRIENDS_GRAPH_PATH + searchParameter);
		}

		/// <summary>
		/// Builds the excluded ids parameter value from the already invited friends.
		/// </summary>
		/// <returns>The excluded ids list in the ['id1','id2'] form.</returns>
		/// <param name="invitedFriends">Already invited friends.</param>
		protected string GetExcludeParameter(List<String> invitedFriends)
		{
			// For ids "1" and "2" this gives "['1','2']". Ids are neither quoted nor encoded
			// further, so an id containing a quote breaks the list.
			return "['" + String.Join ("','", invitedFriends) + "']";
		}
			
		/// <summary>
		/// Internal method to get the friends via an Facebook API path and parameters.
		/// </summary>
		/// <returns>The friends.</returns>
		/// <param name="graphPath">The Graph API path and parameters with all keys and values encoded.</param>
		protected abstract Task<FacebookFriend[]> GetFriendsInternal(String graphPath);
		#endregion

		/// <summary>
		/// Determines whether Exception is about No connection to the Internet
		/// </summary>
		/// <returns><c>true</c> if the specified ex is no internet exception; otherwise, <c>false</c>.</returns>
		/// <param name="ex">Exception.</param>
		public abstract bool IsNoInternetException (Exception ex);

		#region Facebook Login

		/// <summary>
		/// Restores the cached Facebook session (from the local storage).
		/// </summary>
		/// <returns>The async task which returns the restored session.</returns>
		public abstract Task<FacebookSession> RestoreSessionFromCache();

		/// <summary>
		/// Opens the restored session.
		/// </summary>
		/// <returns>The async task which returns for the platform-based Session.</returns>
		/// <param name="restoredSession">Restored session.</param>
		public abstract Task<Unit> OpenRestoredSession(FacebookSession restoredSession);

		/// <summary>
		/// Authenticate with the specified readPermissions and show the native Login UI.
		/// </summary>
		/// <returns>The async task.</returns>
		/// <param name="readPermissions">Read permissions.</param>
		/// <param name="rerequestPermissions">If set to <c>true</c> rerequest existing permissions. Existing permissions may be declined by user.</param>
		public abstract Task<Unit> Authenticate (IList<string> readPermissions, bool rerequestPermissions = false);

		/// <summary>
		/// Requests the new permissions. The permissions you requested during Authentication become the session's read permissions. Any additional permissions you request from the completion callback become part of the session's publish permissions.
		/// </summary>
		/// <returns>The async task.</returns>
		/// <param name="permissions">Permissions.</param>
		public abstract Task<Unit> RequestNewPermissions(IList<string> permissions);

		/// <summary>
		/// Logout the current user.
		/// </summary>
		public abstract Task<Unit> Logout();

		#endregion

		#region FacebookData Requests

		/// <summary>
		/// Post a message to Facebook wall (probably login requered)
		/// </summary>
		/// <param name="parameters">The Facebook POST-method fields and values.</param>
		public abstract Task<Unit> PostToWall(IDictionary<string, object> parameters);

		/// <summary>
		/// Makes request to "me" user path. Returns the converted FacebookUser object.
		/// </summary>
		/// <returns>The current opened Facebook user.</returns>
		public abstract Task<FacebookUser> DoRequestMe();

		/// <summary>
		/// Shows the request dialog (generate a request exclusively to a exact person)
		/// </summary>
		/// <returns>The request dialog.</returns>
		/// <param name="dialogMessage">Dialog message.</param>
		/// <param name="facebookIDs">List of Facebook ids.</param>
		/// <param name="additionalParams">Additional query params.</param>
		/// <param name="showSelector">If set to <c>true</c> show the select friends dialog.</param>
		public abstract Task<Unit> ShowRequestDialog(string dialogMessage, IList<string> facebookIDs, IDictionary<string, string> additionalParams, bool showSelector);

		/// <summary>
		/// If enbabled - sends tracking event info to Facebook.
		/// </summary>
		/// <param name="logInfo">Log info.</param>
		public abstract void LogFBEvent(string logInfo);

		/// <summary>
		/// Gets the permissions via a Graph API request.
		/// </summary>
		/// <returns>The async task which returns a list with all granted permissions.</returns>
		public abstract Task<IList<String>> GetPermissions();

		/// <summary>
		/// Checks the granted permissions.
		/// </summary>
		/// <returns>The async task which returns the permissions that are not granted.</returns>
		/// <param name="permissions">Permissions.</param>
		public async Task<List<string>> CheckPermissions(IList<string> permissions)
		{
			var permissionsActual = await GetPermissions();
			// Returns the requested permissions missing from the granted list, in request order;
			// duplicates in the request are kept. An empty result means all are granted.
			return permissions.Where(item => !permissionsActual.Contains(item)).ToList();
		}

		/// <summary>
		/// Gets the formatted exception with detailed information.
		/// </summary>
		/// <returns>The facebook exception.</returns>
		/// <param name="localizedDescription">Error localized description.</param>
		/// <param name="description">Error description.</param>
		/// <param name="errorCode">Error code.</param>
		public static FacebookAppException CreateFacebookException(String localizedDescription, String description, int errorCode)
		{
			// The cancel check runs first, so a cancellation is reported as such whatever its
			// error code.
			if (description == "com.facebook.sdk:UserLoginCancelled"){
				return new FacebookUserCancelledException(localizedDescription, errorCode);
			} else if (errorCode == 5) {
				return new FacebookAppRemovedException(localizedDescription, errorCode);
			} else if (errorCode == 190) {
				return new FacebookAuthException (localizedDescription, errorCode);
			} else if (errorCode == -1 || errorCode == -1003) { //Android -1, iOS -1003
				return new FacebookUnresolvedHost (localizedDescription, errorCode);
			} else {
				// Unmatched codes are dropped here, so ErrorCode on the returned exception stays
				// 0.
				return new FacebookAppException(localizedDescription);
			}
		}

		#endregion
	}
}
