/*
 * Carries an activity result's request code, result code and data intent as one value whose
 * properties are set only by the constructor.
 */
using Android.App;
using Android.Content;

namespace Slots.Android.Events
{
	public class  ActivityResultEvent
	{
		public int RequestCode { get; private set; }

		public Result ResultCode { get; private set; }

		public Intent Data { get; private set; }

		public ActivityResultEvent(int requestCode, Result resultCode, Intent data)
		{
			RequestCode = requestCode;
			ResultCode = resultCode;
			Data = data;
		}
	}
}
