/*
 * Holds hit type names as managed string constants that mirror the Java static fields named in
 * their Register attributes, so code can read them without any JNI call. Apart from the constants,
 * the class only wraps existing Java objects.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Google.Analytics.Tracking.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='HitTypes']"
	[global::Android.Runtime.RegisterAttribute ("com/google/analytics/tracking/android/HitTypes", DoNotGenerateAcw=true)]
	public class HitTypes : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='HitTypes']/field[@name='APP_VIEW']"
		[Register ("APP_VIEW")]
		public const string AppView = (string) "appview";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='HitTypes']/field[@name='EVENT']"
		[Register ("EVENT")]
		public const string Event = (string) "event";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='HitTypes']/field[@name='EXCEPTION']"
		[Register ("EXCEPTION")]
		public const string Exception = (string) "exception";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='HitTypes']/field[@name='ITEM']"
		[Register ("ITEM")]
		public const string Item = (string) "item";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='HitTypes']/field[@name='SOCIAL']"
		[Register ("SOCIAL")]
		public const string Social = (string) "social";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='HitTypes']/field[@name='TIMING']"
		[Register ("TIMING")]
		public const string Timing = (string) "timing";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='HitTypes']/field[@name='TRANSACTION']"
		[Register ("TRANSACTION")]
		public const string Transaction = (string) "transaction";

		/// <summary>
		/// This class's own cached JNI class reference, filled on the first access to class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/HitTypes", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used with ThresholdType for dispatch decisions made by the Java.Lang.Object base; this
		/// class binds no Java methods of its own.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (HitTypes); }
		}

		/// <summary>
		/// The only constructor takes a JNI reference, so managed code gets instances only by
		/// wrapping an existing Java object. The transfer argument says whether the wrapper takes
		/// over that reference.
		/// </summary>
		protected HitTypes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
#pragma warning restore 1591
