/*
 * Managed handle to a Java object of the mutable resource class that exposes no Java members, and
 * only this assembly can wrap an existing reference through the internal constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Tagmanager.Proto {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.tagmanager.proto']/class[@name='MutableResource']"
	[global::Android.Runtime.Register ("com/google/tagmanager/proto/MutableResource", DoNotGenerateAcw=true)]
	public sealed class MutableResource : global::Java.Lang.Object {
		
		internal MutableResource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
