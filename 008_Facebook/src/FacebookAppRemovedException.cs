/*
 * Subclass of FacebookAppException whose two constructors pass the message, optional inner
 * exception and error code to the base.
 */
using System;

namespace Facebook {
	public class FacebookAppRemovedException : FacebookAppException {

		public FacebookAppRemovedException (string msg, int errorCode) : base (msg, errorCode)
		{
		}

		public FacebookAppRemovedException (string msg, Exception inner, int errorCode)
			: base (msg, inner, errorCode)
		{
		}
	}
}
