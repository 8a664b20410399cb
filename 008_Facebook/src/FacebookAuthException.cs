/*
 * Subclass of FacebookAppException; both constructors forward the message, any inner exception and
 * the error code unchanged to the base.
 */
using System;

namespace Facebook {
	public class FacebookAuthException : FacebookAppException {

		public FacebookAuthException (string msg, int errorCode) : base (msg, errorCode)
		{
		}

		public FacebookAuthException (string msg, Exception inner, int errorCode)
			: base (msg, inner, errorCode)
		{
		}
	}
}
