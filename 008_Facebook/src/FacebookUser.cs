/*
 * User profile fields stored as public mutable members beside the inherited raw JSON dictionary.
 */
namespace Facebook
{
	public class FacebookUser : FacebookGraphObject
	{
		public string Id;
		public string Username;
		public string Name;
		public string FirstName;
		public string MiddleName;
		public string LastName;
		public string Birthday;
		public string Link;
		public string Email;
		public string UserPicUrl;
		public string Gender;
		/// <summary>
		/// Both default to 0 when unset.
		/// </summary>
		public int AgeMin;
		public int AgeMax;
	}
}
