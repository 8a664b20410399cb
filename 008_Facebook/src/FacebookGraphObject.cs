using System.Collections.Generic;

namespace Facebook
{
	/// <summary>
	/// Base class for managed objects returned by requests to the Facebook API. You should not need to interact with the FBGraphObject class directly. Instead, either use your own data class, or you use the FacebookUser object.
	/// </summary>
	public class FacebookGraphObject
	{
		/// <summary>
		/// The inner JSON object id-value representation of the current FacebookGraphObject.
		/// </summary>
		/// <value>The inner JSON object.</value>
		public Dictionary<string, object> InnerJSONObject { get; set; }

	}

}
