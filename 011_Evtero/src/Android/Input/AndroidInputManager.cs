using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;

using Evtero.Input;

namespace Evtero.Android.Input {
	/// <summary>
	/// The input method (soft keyboard) of the activity's window.
	/// </summary>
	internal class AndroidInputManager : IInputManager {
		readonly Activity activity;
		readonly View view;
		
		public AndroidInputManager(Activity activity, View view) {
			this.activity=activity;
			this.view=view;
		}
		
		public void HideSoftInput() {
			var manager=(InputMethodManager)activity.GetSystemService(Context.InputMethodService);
			manager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
		}
	}
}
