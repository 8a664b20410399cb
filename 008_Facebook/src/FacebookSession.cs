namespace Facebook
{
	/// Avoid direct dependency on Xamarin.Facebook lib --> create a wrapper around their Session
	public class FacebookSession
	{
		/// <summary>
		/// Held as object so callers do not need the Xamarin.Facebook types; IsNull reports whether
		/// it is null.
		/// </summary>
		private readonly object session;

		public FacebookSession(object session)
		{
			this.session = session;
		}

		internal object Session {
			get { return this.session; }
		}

		public bool IsNull()
		{
			return this.session == null;
		}
	}
}
