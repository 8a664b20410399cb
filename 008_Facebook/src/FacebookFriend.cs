/*
 * Holds a friend's name, id and picture URI; ToString shows name and id.
 */
namespace Facebook.Src
{
	public class FacebookFriend
	{
		public string Name;
		public string Id;
		public string PictureUri;

		public override string ToString ()
		{
			return string.Format ("FacebookFriend {0} #{1}", Name, Id);
		}

	}
}
