namespace Facebook
{
	/// <summary>
	/// Represents Facebook permission.  
	/// </summary>
	public class FacebookPermission
	{
		public const string EMAIL = "email";
		public const string FRIENDS = "user_friends";
		/// <summary>
		/// A publish permission, so it goes through RequestNewPermissions rather than Authenticate.
		/// </summary>
		public const string PUBLISH = "publish_actions";
	}
}
