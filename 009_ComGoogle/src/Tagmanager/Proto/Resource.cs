/*
 * Managed handle to a Java object of the resource class with no exposed members, and only this
 * assembly can wrap a reference through the internal constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Tagmanager.Proto {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.tagmanager.proto']/class[@name='Resource']"
	[global::Android.Runtime.Register ("com/google/tagmanager/proto/Resource", DoNotGenerateAcw=true)]
	public sealed class Resource : global::Java.Lang.Object {
		
		internal Resource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
