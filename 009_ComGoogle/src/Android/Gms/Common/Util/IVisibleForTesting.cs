/*
 * Exposes a Java annotation interface to managed code with the four members every Java annotation
 * has. The new modifier marks Equals, GetHashCode and ToString as hiding the same-named inherited
 * members.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Gms.Common.Util {


	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.gms.common.util']/interface[@name='VisibleForTesting']"
	[global::Android.Runtime.Register ("com/google/android/gms/common/util/VisibleForTesting", DoNotGenerateAcw=true)]
	[global::Android.Runtime.Annotation ("com.google.android.gms.common.util.VisibleForTesting")]
	public interface IVisibleForTesting : global::Java.Lang.Annotation.IAnnotation {
		
		global::Java.Lang.Class AnnotationType ();
		
		new bool Equals (global::Java.Lang.Object object1);
		
		new int GetHashCode ();
		
		new string ToString ();
	}
}
