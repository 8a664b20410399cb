/*
 * Subclass of FacebookAppException; each constructor hands its message, and any wrapped inner
 * exception, to a base constructor.
 */
using System;

namespace Facebook {
	public class FacebookUnresolvedHost : FacebookAppException {

		public FacebookUnresolvedHost (string msg, int errorCode) : base (msg, errorCode)
		{
		}

		public FacebookUnresolvedHost (string msg, Exception inner, int errorCode) : base (msg, inner, -1)
		{
		}
	}
}
