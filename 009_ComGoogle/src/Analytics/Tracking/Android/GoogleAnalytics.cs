/*
 * Exposes a Java analytics object to managed code through JNI. Each bound member looks up and
 * caches a Java method ID against class_ref, then calls the Java object held by Handle, converting
 * strings and objects across the boundary. The virtual members also have a reverse path for calls
 * coming from Java. A static n_ callback, produced on demand by the handler method named in the
 * member's Register attribute, receives the Java call and forwards it into the managed member.
 * Overrides in C# subclasses therefore answer Java callers too. The class reference must resolve
 * before any method ID lookup, because every ID is taken from it.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Google.Analytics.Tracking.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']"
	[global::Android.Runtime.RegisterAttribute ("com/google/analytics/tracking/android/GoogleAnalytics", DoNotGenerateAcw=true)]
	public class GoogleAnalytics : global::Com.Google.Analytics.Tracking.Android.TrackerHandler {
		/// <summary>
		/// Cached JNI class reference that JNIEnv.FindClass fills through the ref argument; it is
		/// IntPtr.Zero until the first lookup. It is declared new because it hides a base member of
		/// the same name, so this type keeps its own Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class on first access and returns the cached handle afterwards. Method
		/// IDs and non-virtual calls in this class use this reference, not the runtime class of the
		/// object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/GoogleAnalytics", ref java_class_handle);
			}
		}

		/// <summary>
		/// Works with ThresholdType to choose dispatch. When the managed object is exactly
		/// GoogleAnalytics, calls go virtually through Java. When it is a managed subclass, calls
		/// go non-virtually to this class's Java implementation, so a base call from an override
		/// does not loop back into the override through the Java callback.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GoogleAnalytics); }
		}

		/// <summary>
		/// Wraps an existing Java object without making any Java call. The transfer argument says
		/// whether this wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected GoogleAnalytics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Delegate for Java-to-managed calls of getAppOptOut. It is built on the first request,
		/// then kept in this static field and handed out again on later requests.
		/// </summary>
		static Delegate cb_getAppOptOut;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute on the AppOptOut getter rather than called
		/// directly from C#.
		/// </summary>
		static Delegate GetGetAppOptOutHandler ()
		{
			if (cb_getAppOptOut == null)
				cb_getAppOptOut = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetAppOptOut);
			return cb_getAppOptOut;
		}

		/// <summary>
		/// Runs when Java invokes getAppOptOut on an object backed by a managed subclass. It finds
		/// the managed wrapper for native__this and returns its AppOptOut, so a C# override
		/// supplies the Java result.
		/// </summary>
		static bool n_GetAppOptOut (IntPtr jnienv, IntPtr native__this)
		{
			// Uses DoNotTransfer because the reference passed in by JNI belongs to the calling
			// frame, so the wrapper must not take ownership of it.
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AppOptOut;
		}
#pragma warning restore 0169

		static Delegate cb_setAppOptOut_Z;
#pragma warning disable 0169
		static Delegate GetSetAppOptOut_ZHandler ()
		{
			if (cb_setAppOptOut_Z == null)
				cb_setAppOptOut_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAppOptOut_Z);
			return cb_setAppOptOut_Z;
		}

		/// <summary>
		/// Same forwarding for setAppOptOut: the bool arrives already converted and is assigned to
		/// the managed property, where any override receives it.
		/// </summary>
		static void n_SetAppOptOut_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.AppOptOut = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs for the getter and setter, resolved lazily against class_ref. IntPtr.Zero
		/// means not looked up yet; once set, an ID is reused for all instances.
		/// </summary>
		static IntPtr id_getAppOptOut;
		static IntPtr id_setAppOptOut_Z;
		public virtual bool AppOptOut {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getAppOptOut' and count(parameter)=0]"
			[Register ("getAppOptOut", "()Z", "GetGetAppOptOutHandler")]
			get {
				if (id_getAppOptOut == IntPtr.Zero)
					id_getAppOptOut = JNIEnv.GetMethodID (class_ref, "getAppOptOut", "()Z");
				// Example: for a plain GoogleAnalytics, GetType() equals ThresholdType and
				// CallBooleanMethod dispatches virtually in Java. For a C# class deriving from it,
				// the non-virtual call runs this class's Java getAppOptOut directly instead of
				// re-entering n_GetAppOptOut.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_getAppOptOut);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_getAppOptOut);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='setAppOptOut' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setAppOptOut", "(Z)V", "GetSetAppOptOut_ZHandler")]
			set {
				// The setter resolves its own ID separately from the getter, so code that only
				// reads the property never looks up setAppOptOut.
				if (id_setAppOptOut_Z == IntPtr.Zero)
					id_setAppOptOut_Z = JNIEnv.GetMethodID (class_ref, "setAppOptOut", "(Z)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setAppOptOut_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setAppOptOut_Z, new JValue (value));
			}
		}

		static Delegate cb_getDefaultTracker;
#pragma warning disable 0169
		static Delegate GetGetDefaultTrackerHandler ()
		{
			if (cb_getDefaultTracker == null)
				cb_getDefaultTracker = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultTracker);
			return cb_getDefaultTracker;
		}

		/// <summary>
		/// Answers a Java getDefaultTracker call from the managed property. ToLocalJniHandle hands
		/// Java a fresh local reference that the Java caller then owns.
		/// </summary>
		static IntPtr n_GetDefaultTracker (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultTracker);
		}
#pragma warning restore 0169

		static Delegate cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_;
#pragma warning disable 0169
		static Delegate GetSetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_Handler ()
		{
			if (cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ == null)
				cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_);
			return cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_;
		}

		static void n_SetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			// The tracker argument is wrapped without taking ownership, the same way as
			// native__this, before it is assigned to the managed property.
			global::Com.Google.Analytics.Tracking.Android.Tracker p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DefaultTracker = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getDefaultTracker;
		static IntPtr id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_;
		public virtual global::Com.Google.Analytics.Tracking.Android.Tracker DefaultTracker {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getDefaultTracker' and count(parameter)=0]"
			[Register ("getDefaultTracker", "()Lcom/google/analytics/tracking/android/Tracker;", "GetGetDefaultTrackerHandler")]
			get {
				if (id_getDefaultTracker == IntPtr.Zero)
					id_getDefaultTracker = JNIEnv.GetMethodID (class_ref, "getDefaultTracker", "()Lcom/google/analytics/tracking/android/Tracker;");
				// TransferLocalRef gives the local reference returned by the call to the Tracker
				// wrapper, which then owns it, so no DeleteLocalRef follows here.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (JNIEnv.CallObjectMethod  (Handle, id_getDefaultTracker), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getDefaultTracker), JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='setDefaultTracker' and count(parameter)=1 and parameter[1][@type='com.google.analytics.tracking.android.Tracker']]"
			[Register ("setDefaultTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V", "GetSetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_Handler")]
			set {
				if (id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ == IntPtr.Zero)
					id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNIEnv.GetMethodID (class_ref, "setDefaultTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V");
				// The Tracker wrapper is passed as a JValue carrying its Java handle, on either
				// dispatch path.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_, new JValue (value));
			}
		}

		/// <summary>
		/// Only a getter is bound for the dry-run state. Writing it goes through SetDryRun, which
		/// has its own callback and method ID.
		/// </summary>
		static Delegate cb_isDryRunEnabled;
#pragma warning disable 0169
		static Delegate GetIsDryRunEnabledHandler ()
		{
			if (cb_isDryRunEnabled == null)
				cb_isDryRunEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDryRunEnabled);
			return cb_isDryRunEnabled;
		}

		static bool n_IsDryRunEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDryRunEnabled;
		}
#pragma warning restore 0169

		static IntPtr id_isDryRunEnabled;
		/// <summary>
		/// Read-only from C#. A subclass can override this getter, and Java callers of
		/// isDryRunEnabled then reach the override through n_IsDryRunEnabled.
		/// </summary>
		public virtual bool IsDryRunEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='isDryRunEnabled' and count(parameter)=0]"
			[Register ("isDryRunEnabled", "()Z", "GetIsDryRunEnabledHandler")]
			get {
				if (id_isDryRunEnabled == IntPtr.Zero)
					id_isDryRunEnabled = JNIEnv.GetMethodID (class_ref, "isDryRunEnabled", "()Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isDryRunEnabled);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_isDryRunEnabled);
			}
		}

		static Delegate cb_getLogger;
#pragma warning disable 0169
		static Delegate GetGetLoggerHandler ()
		{
			if (cb_getLogger == null)
				cb_getLogger = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLogger);
			return cb_getLogger;
		}

		/// <summary>
		/// Returns the managed Logger to Java as a new local reference, in the same way as the
		/// default tracker callback.
		/// </summary>
		static IntPtr n_GetLogger (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Logger);
		}
#pragma warning restore 0169

		static Delegate cb_setLogger_Lcom_google_analytics_tracking_android_Logger_;
#pragma warning disable 0169
		static Delegate GetSetLogger_Lcom_google_analytics_tracking_android_Logger_Handler ()
		{
			if (cb_setLogger_Lcom_google_analytics_tracking_android_Logger_ == null)
				cb_setLogger_Lcom_google_analytics_tracking_android_Logger_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLogger_Lcom_google_analytics_tracking_android_Logger_);
			return cb_setLogger_Lcom_google_analytics_tracking_android_Logger_;
		}

		static void n_SetLogger_Lcom_google_analytics_tracking_android_Logger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			// The Java argument is wrapped as ILogger, the managed interface used for the Java
			// Logger type named in the JNI signature, before it is assigned to the property.
			global::Com.Google.Analytics.Tracking.Android.ILogger p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.ILogger> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Logger = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getLogger;
		static IntPtr id_setLogger_Lcom_google_analytics_tracking_android_Logger_;
		/// <summary>
		/// Typed as the ILogger interface while the JNI signatures name the Java Logger type. The
		/// getter wraps the returned reference as that interface, and the setter passes the
		/// wrapper's handle.
		/// </summary>
		public virtual global::Com.Google.Analytics.Tracking.Android.ILogger Logger {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getLogger' and count(parameter)=0]"
			[Register ("getLogger", "()Lcom/google/analytics/tracking/android/Logger;", "GetGetLoggerHandler")]
			get {
				if (id_getLogger == IntPtr.Zero)
					id_getLogger = JNIEnv.GetMethodID (class_ref, "getLogger", "()Lcom/google/analytics/tracking/android/Logger;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.ILogger> (JNIEnv.CallObjectMethod  (Handle, id_getLogger), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.ILogger> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getLogger), JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='setLogger' and count(parameter)=1 and parameter[1][@type='com.google.analytics.tracking.android.Logger']]"
			[Register ("setLogger", "(Lcom/google/analytics/tracking/android/Logger;)V", "GetSetLogger_Lcom_google_analytics_tracking_android_Logger_Handler")]
			set {
				if (id_setLogger_Lcom_google_analytics_tracking_android_Logger_ == IntPtr.Zero)
					id_setLogger_Lcom_google_analytics_tracking_android_Logger_ = JNIEnv.GetMethodID (class_ref, "setLogger", "(Lcom/google/analytics/tracking/android/Logger;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setLogger_Lcom_google_analytics_tracking_android_Logger_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setLogger_Lcom_google_analytics_tracking_android_Logger_, new JValue (value));
			}
		}

		/// <summary>
		/// ID of the Java constructor that takes a Context. It is used only when the object under
		/// construction is exactly GoogleAnalytics.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/constructor[@name='GoogleAnalytics' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		protected GoogleAnalytics (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle after the base call means a Java peer already exists, for example
			// when Java activated this managed object. In that case no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, CreateInstance builds the Java type registered for that
			// subclass rather than the base Java class, so Java calls on it can reach the
			// subclass's overrides.
			if (GetType () != typeof (GoogleAnalytics)) {
				SetHandle (JNIEnv.CreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				return;
			}

			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			// NewObject returns a local reference, and TransferLocalRef makes this wrapper its
			// owner.
			SetHandle (JNIEnv.NewObject (class_ref, id_ctor_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_closeTracker_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCloseTracker_Ljava_lang_String_Handler ()
		{
			if (cb_closeTracker_Ljava_lang_String_ == null)
				cb_closeTracker_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CloseTracker_Ljava_lang_String_);
			return cb_closeTracker_Ljava_lang_String_;
		}

		static void n_CloseTracker_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CloseTracker (p0);
		}
#pragma warning restore 0169

		static IntPtr id_closeTracker_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='closeTracker' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("closeTracker", "(Ljava/lang/String;)V", "GetCloseTracker_Ljava_lang_String_Handler")]
		public virtual unsafe void CloseTracker (string p0)
		{
			if (id_closeTracker_Ljava_lang_String_ == IntPtr.Zero)
				id_closeTracker_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "closeTracker", "(Ljava/lang/String;)V");
			// Copies the managed string into a new Java string local reference, which must stay
			// alive until the Java call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_closeTracker_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_closeTracker_Ljava_lang_String_, new JValue (native_p0));
			// Releases the string's local reference after the call on both dispatch paths, so
			// repeated calls do not pile up local references.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Static method ID. GetInstance never checks ThresholdType because a static call has no
		/// receiver to dispatch on.
		/// </summary>
		static IntPtr id_getInstance_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getInstance' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getInstance", "(Landroid/content/Context;)Lcom/google/analytics/tracking/android/GoogleAnalytics;", "")]
		public static unsafe global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics GetInstance (global::Android.Content.Context p0)
		{
			if (id_getInstance_Landroid_content_Context_ == IntPtr.Zero)
				id_getInstance_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "(Landroid/content/Context;)Lcom/google/analytics/tracking/android/GoogleAnalytics;");
			// Wraps the Java getInstance result with TransferLocalRef. There is no callback
			// handler, so a managed subclass cannot override this static call.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_getTracker_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetTracker_Ljava_lang_String_Handler ()
		{
			if (cb_getTracker_Ljava_lang_String_ == null)
				cb_getTracker_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTracker_Ljava_lang_String_);
			return cb_getTracker_Ljava_lang_String_;
		}

		/// <summary>
		/// Handles a Java getTracker(String) call by running the one-string managed overload and
		/// returning its tracker to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetTracker_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetTracker (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getTracker_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getTracker' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getTracker", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Tracker;", "GetGetTracker_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Google.Analytics.Tracking.Android.Tracker GetTracker (string p0)
		{
			if (id_getTracker_Ljava_lang_String_ == IntPtr.Zero)
				id_getTracker_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getTracker", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Tracker;");
			// The Java string is made before the call and deleted after the wrapper is built; the
			// returned tracker reference has already passed to the wrapper by then.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.Google.Analytics.Tracking.Android.Tracker __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (JNIEnv.CallObjectMethod  (Handle, id_getTracker_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getTracker_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate for the two-string getTracker, kept separate from the one-string delegate
		/// because the Java signatures differ.
		/// </summary>
		static Delegate cb_getTracker_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetTracker_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_getTracker_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getTracker_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTracker_Ljava_lang_String_Ljava_lang_String_);
			return cb_getTracker_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both Java strings are read as managed strings without taking ownership, and the
		/// two-argument GetTracker overload is called, not the one-string form.
		/// </summary>
		static IntPtr n_GetTracker_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetTracker (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getTracker_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getTracker' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getTracker", "(Ljava/lang/String;Ljava/lang/String;)Lcom/google/analytics/tracking/android/Tracker;", "GetGetTracker_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Google.Analytics.Tracking.Android.Tracker GetTracker (string p0, string p1)
		{
			if (id_getTracker_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_getTracker_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getTracker", "(Ljava/lang/String;Ljava/lang/String;)Lcom/google/analytics/tracking/android/Tracker;");
			// One Java string is made per argument: p0 then p1. Both are released after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			global::Com.Google.Analytics.Tracking.Android.Tracker __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (JNIEnv.CallObjectMethod  (Handle, id_getTracker_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.Tracker> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getTracker_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Callback delegate for setDryRun, built on the first request.
		/// </summary>
		static Delegate cb_setDryRun_Z;
#pragma warning disable 0169
		static Delegate GetSetDryRun_ZHandler ()
		{
			if (cb_setDryRun_Z == null)
				cb_setDryRun_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDryRun_Z);
			return cb_setDryRun_Z;
		}

		static void n_SetDryRun_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards a Java setDryRun call to the managed SetDryRun, so a C# override receives
			// the flag.
			__this.SetDryRun (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDryRun_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='setDryRun' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDryRun", "(Z)V", "GetSetDryRun_ZHandler")]
		public virtual unsafe void SetDryRun (bool p0)
		{
			// Resolved against class_ref, then dispatched virtually or non-virtually by the same
			// ThresholdType check that the properties use.
			if (id_setDryRun_Z == IntPtr.Zero)
				id_setDryRun_Z = JNIEnv.GetMethodID (class_ref, "setDryRun", "(Z)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setDryRun_Z, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setDryRun_Z, new JValue (p0));
		}

	}
}
#pragma warning restore 1591
