/*
 * Subclass of FacebookAppException that adds no members; its constructors pass the message and any
 * inner exception to the base.
 */
using System;

namespace Facebook {
	public class FacebookUserCancelledException : FacebookAppException {

		public FacebookUserCancelledException (string msg, int errorCode) : base (msg, errorCode)
		{
		}

		public FacebookUserCancelledException (string msg, Exception inner, int errorCode) : base (msg, inner, -1)
		{
		}
	}
}
