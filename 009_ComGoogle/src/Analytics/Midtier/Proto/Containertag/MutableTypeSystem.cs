/*
 * Wraps a Java class with no members bound to managed code, so an instance only holds and passes
 * on a Java object reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Analytics.Midtier.Proto.Containertag {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.midtier.proto.containertag']/class[@name='MutableTypeSystem']"
	[global::Android.Runtime.Register ("com/google/analytics/midtier/proto/containertag/MutableTypeSystem", DoNotGenerateAcw=true)]
	public sealed class MutableTypeSystem : global::Java.Lang.Object {

		internal MutableTypeSystem(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}
	}
}
