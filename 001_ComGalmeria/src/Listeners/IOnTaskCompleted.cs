/*
 * Maps the Java callback interface com/galmeria/listeners/OnTaskCompleted onto a managed interface
 * whose single no-argument, void method signals a finished task.
 */
namespace Com.Galmeria.Listeners {
	[global::Android.Runtime.RegisterAttribute ("com/galmeria/listeners/OnTaskCompleted", "", "Com.Galmeria.Listeners.IOnTaskCompletedInvoker")]
	public interface IOnTaskCompleted : global::Android.Runtime.IJavaObject, global::System.IDisposable {

		[global::Android.Runtime.RegisterAttribute ("onTaskCompleted", "()V", "GetOnTaskCompletedHandler:Com.Galmeria.Listeners.IOnTaskCompletedInvoker, Android.Galmeria")]
		void OnTaskCompleted ();

	}
}
