/*
 * Holds a reference to a Java object whose class binds no members here, so managed code can pass
 * the object around but not act on it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Analytics.Midtier.Proto.Containertag {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.midtier.proto.containertag']/class[@name='TypeSystem']"
	[global::Android.Runtime.Register ("com/google/analytics/midtier/proto/containertag/TypeSystem", DoNotGenerateAcw=true)]
	public sealed class TypeSystem : global::Java.Lang.Object {

		internal TypeSystem(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}
	}
}
