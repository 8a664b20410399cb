namespace Evtero.Android.Input {
	/// <summary>
	/// Hands its key events to a listener first, when one is set.
	/// </summary>
	public interface IKeyEventListenerHolder {
		IKeyEventListener KeyListener { get; set; }
	}
}
