using Android.App;
using Android.Content;

namespace Evtero.Android {
	/// <summary>
	/// What an activity started for a result gave back.
	/// </summary>
	public struct ActivityResult {
		public int RequestCode;
		public Result ResultCode;
		public Intent Data;
	}
}
