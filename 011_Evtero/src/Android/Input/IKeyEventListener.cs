using Android.Views;

namespace Evtero.Android.Input {
	/// <summary>
	/// Sees hardware keys before the view or activity does.
	/// </summary>
	public interface IKeyEventListener {
		/// <summary>True when the key was handled, which ends its dispatch.</summary>
		bool HandleKeyEvent(KeyEvent e);
	}
}
