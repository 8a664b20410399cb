/*
 * Binds the Java MutableDebug proto class as an opaque wrapper, so managed code can only hold its
 * handle.
 */
using System;
using Android.Runtime;
namespace Com.Google.Analytics.Containertag.Proto
{
	[global::Android.Runtime.Register ("com/google/analytics/containertag/proto/MutableDebug", DoNotGenerateAcw = true)]
	public sealed class MutableDebug : global::Java.Lang.Object {

		internal MutableDebug (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
