/*
 * Binds the Java Debug proto class as an opaque managed wrapper with only a handle-wrapping
 * constructor.
 */
using System;
using Android.Runtime;
namespace Com.Google.Analytics.Containertag.Proto
{
	[global::Android.Runtime.Register ("com/google/analytics/containertag/proto/Debug", DoNotGenerateAcw = true)]
	public sealed class Debug : global::Java.Lang.Object {
		

		internal Debug (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
