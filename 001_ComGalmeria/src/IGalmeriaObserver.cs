/*
 * Maps the Java interface com/galmeria/GalmeriaObserver onto a managed interface with two
 * callbacks, each linked by its attribute to a Java method name and a handler on the invoker type.
 */
namespace Com.Galmeria {
	[global::Android.Runtime.RegisterAttribute ("com/galmeria/GalmeriaObserver", "", "Com.Galmeria.IGalmeriaObserverInvoker")]
	public interface IGalmeriaObserver : global::Android.Runtime.IJavaObject, global::System.IDisposable {

		/// <summary>
		/// The signature ()V is a JNI descriptor for a method with no parameters and a void return.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("onMessagesUpdateCompleted", "()V", "GetOnMessagesUpdateCompletedHandler:Com.Galmeria.IGalmeriaObserverInvoker, Android.Galmeria")]
		void OnMessagesUpdateCompleted ();

		[global::Android.Runtime.RegisterAttribute ("onRegistrationCompleted", "()V", "GetOnRegistrationCompletedHandler:Com.Galmeria.IGalmeriaObserverInvoker, Android.Galmeria")]
		void OnRegistrationCompleted ();

	}
}
