/*
 * Exception that can carry an integer error code; the message-only constructor leaves ErrorCode at
 * 0.
 */
using System;

namespace Facebook
{
	public class FacebookAppException : Exception
	{
		public int ErrorCode { get; private set; }

		public FacebookAppException(string msg) : base(msg) {}

		public FacebookAppException(string msg, int errorCode) : base(msg) {
			ErrorCode = errorCode;
		}

		/// <summary>
		/// Here ErrorCode defaults to -1 when no code is given.
		/// </summary>
		public FacebookAppException(string msg, Exception inner, int errorCode = -1) : base(msg, inner) {
			ErrorCode = errorCode;
		}
	}
}
