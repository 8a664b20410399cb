using System;

namespace Facebook
{
	/// <summary>
	/// Represents the results returned by a Facebook request
	/// </summary>
	public class FacebookResult
	{
		private bool isSuccess;
		private Exception exception;

		/// <summary>
		/// Values are fixed at construction; nothing enforces that a success carries a null
		/// exception.
		/// </summary>
		public FacebookResult(bool isSuccess, Exception exception)
		{
			this.isSuccess = isSuccess;
			this.exception = exception;
		}

		public bool IsSuccess {
			get {
				return this.isSuccess;
			}
		}

		public Exception Exception {
			get {
				return this.exception;
			}
		}
	}
}
