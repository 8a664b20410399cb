/*
 * Exposes three Java analytics classes to managed code through JNI. ExceptionReporter and
 * ServiceManager follow one pattern. Each looks up its Java class handle and method IDs on first
 * use and caches them. Managed calls are forwarded to Java. Static n_ callbacks let Java calls on
 * overridable members reach managed overrides. Whether a call dispatches virtually or nonvirtually
 * depends on comparing the runtime type with ThresholdType. Fields holds key string constants plus
 * three static helpers that ask Java for indexed key names.
 */
using System;
using Android.Runtime;

namespace Com.Google.Analytics.Tracking.Android {
	/// <summary>
	/// The Register name must equal the Java class's JNI name. DoNotGenerateAcw tells the build not
	/// to emit a Java callable wrapper, because the Java class already exists.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/google/analytics/tracking/android/ExceptionReporter", DoNotGenerateAcw=true)]
	public class ExceptionReporter : global::Java.Lang.Object, global::Java.Lang.Thread.IUncaughtExceptionHandler {

		/// <summary>
		/// Holds the global class reference that JNIEnv.FindClass stores on first access of
		/// class_ref. It stays zero until then, and it hides the base class field of the same name.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				// FindClass returns the cached handle when java_class_handle is nonzero. Otherwise
				// it resolves the class by name and writes the result back through the ref
				// parameter.
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/ExceptionReporter", ref java_class_handle);
			}
		}
		/// <summary>
		/// Together with ThresholdType, this decides in each member below whether to call Java
		/// virtually or nonvirtually against this exact class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ExceptionReporter); }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer states whether this wrapper takes over
		/// the given reference or only borrows it.
		/// </summary>
		protected ExceptionReporter (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Caches the constructor's method ID once the exact-type branch below first needs it.
		/// </summary>
		static IntPtr id_ctor_Lcom_google_analytics_tracking_android_Tracker_Lcom_google_analytics_tracking_android_ServiceManager_Ljava_lang_Thread_UncaughtExceptionHandler_Landroid_content_Context_;
		/// <summary>
		/// The JNI signature here must stay identical to the strings passed to CreateInstance and
		/// GetMethodID below, or the Java constructor lookup fails.
		/// </summary>
		[Register (".ctor", "(Lcom/google/analytics/tracking/android/Tracker;Lcom/google/analytics/tracking/android/ServiceManager;Ljava/lang/Thread$UncaughtExceptionHandler;Landroid/content/Context;)V", "")]
		public unsafe ExceptionReporter (global::Com.Google.Analytics.Tracking.Android.Tracker p0, global::Com.Google.Analytics.Tracking.Android.ServiceManager p1, global::Java.Lang.Thread.IUncaughtExceptionHandler p2, global::Android.Content.Context p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer already exists, for example when the runtime
			// builds this wrapper around an object Java created. Creating another Java object here
			// would orphan one of them.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, CreateInstance instantiates the Java peer type registered
			// for that subclass, so Java-side calls to overridden methods come back into managed
			// code. The four arguments must follow the signature order.
			if (GetType () != typeof (ExceptionReporter)) {
				SetHandle (
						JNIEnv.CreateInstance (GetType (), "(Lcom/google/analytics/tracking/android/Tracker;Lcom/google/analytics/tracking/android/ServiceManager;Ljava/lang/Thread$UncaughtExceptionHandler;Landroid/content/Context;)V", new JValue[] {
							new JValue (p0),
							new JValue (p1),
							new JValue (p2),
							new JValue (p3),
						}),
						JniHandleOwnership.TransferLocalRef);
				// Returning here stops the base Java class from also being instantiated for the
				// same wrapper.
				return;
			}

			// The method ID is fetched once and reused by every later exact-type construction.
			if (id_ctor_Lcom_google_analytics_tracking_android_Tracker_Lcom_google_analytics_tracking_android_ServiceManager_Ljava_lang_Thread_UncaughtExceptionHandler_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Lcom_google_analytics_tracking_android_Tracker_Lcom_google_analytics_tracking_android_ServiceManager_Ljava_lang_Thread_UncaughtExceptionHandler_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/google/analytics/tracking/android/Tracker;Lcom/google/analytics/tracking/android/ServiceManager;Ljava/lang/Thread$UncaughtExceptionHandler;Landroid/content/Context;)V");
			// NewObject yields a local reference. TransferLocalRef lets the wrapper replace it
			// with its own long-lived reference and release the local one.
			SetHandle (
					JNIEnv.NewObject (class_ref, id_ctor_Lcom_google_analytics_tracking_android_Tracker_Lcom_google_analytics_tracking_android_ServiceManager_Ljava_lang_Thread_UncaughtExceptionHandler_Landroid_content_Context_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3)),
					JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Holds the marshalling delegate, built once and then shared by every binding of the Java
		/// getter.
		/// </summary>
		static Delegate cb_getExceptionParser;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name given in the getter's Register attribute when
		/// it binds Java's native method to managed code.
		/// </summary>
		static Delegate GetGetExceptionParserHandler ()
		{
			if (cb_getExceptionParser == null)
				cb_getExceptionParser = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExceptionParser);
			return cb_getExceptionParser;
		}

		/// <summary>
		/// Java enters here when it calls getExceptionParser on a peer. The Java this is borrowed
		/// (DoNotTransfer), and the virtual property is read so a subclass override answers. A
		/// fresh local reference is returned for Java to own.
		/// </summary>
		static IntPtr n_GetExceptionParser (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Analytics.Tracking.Android.ExceptionReporter __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.ExceptionReporter> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ExceptionParser);
		}
#pragma warning restore 0169

		static Delegate cb_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_;
#pragma warning disable 0169
		static Delegate GetSetExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_Handler ()
		{
			if (cb_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ == null)
				cb_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_);
			return cb_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_;
		}

		/// <summary>
		/// Java enters here for setExceptionParser. Both handles are borrowed because Java still
		/// owns them, and the assignment runs through the virtual setter, so overrides apply.
		/// </summary>
		static void n_SetExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Analytics.Tracking.Android.ExceptionReporter __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.ExceptionReporter> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Analytics.Tracking.Android.IExceptionParser p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.IExceptionParser> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ExceptionParser = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getExceptionParser, resolved on first get.
		/// </summary>
		static IntPtr id_getExceptionParser;
		public virtual unsafe global::Com.Google.Analytics.Tracking.Android.IExceptionParser ExceptionParser {
			[Register ("getExceptionParser", "()Lcom/google/analytics/tracking/android/ExceptionParser;", "GetGetExceptionParserHandler")] get {
				if (id_getExceptionParser == IntPtr.Zero)
					id_getExceptionParser = JNIEnv.GetMethodID (class_ref, "getExceptionParser", "()Lcom/google/analytics/tracking/android/ExceptionParser;");
				// When the runtime type is exactly ExceptionReporter, a virtual Java call is
				// correct. For a subclass, the nonvirtual call on ThresholdClass makes base access
				// reach the Java implementation. Otherwise Java's virtual dispatch would route
				// back into the managed override without end.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.IExceptionParser> (JNIEnv.CallObjectMethod  (Handle, id_getExceptionParser), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.IExceptionParser> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getExceptionParser), JniHandleOwnership.TransferLocalRef);
			}
			// Mirrors the getter. The setter is resolved lazily and dispatched the same way to
			// avoid re-entering a managed override.
			[Register ("setExceptionParser", "(Lcom/google/analytics/tracking/android/ExceptionParser;)V", "GetSetExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_Handler")] set {
				if (id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ == IntPtr.Zero)
					id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ = JNIEnv.GetMethodID (class_ref, "setExceptionParser", "(Lcom/google/analytics/tracking/android/ExceptionParser;)V");
				// The same exact-type test as the getter picks the virtual or the nonvirtual call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_, new JValue (value));
			}
		}
		/// <summary>
		/// Being static, this can be declared after the property that uses it. It is filled on the
		/// first set.
		/// </summary>
		static IntPtr id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_;

		/// <summary>
		/// Marshalling delegate for uncaughtException, created once by the handler below.
		/// </summary>
		static Delegate cb_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_;
#pragma warning disable 0169
		/// <summary>
		/// Named in UncaughtException's Register attribute, so the runtime calls it when binding
		/// the Java native method.
		/// </summary>
		static Delegate GetUncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_Handler ()
		{
			if (cb_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_ == null)
				cb_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_UncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_);
			return cb_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_;
		}

		/// <summary>
		/// Java invocations of uncaughtException on the peer arrive here. The thread and throwable
		/// handles are wrapped without taking ownership, then passed to the virtual managed method.
		/// </summary>
		static void n_UncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Google.Analytics.Tracking.Android.ExceptionReporter __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.ExceptionReporter> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Thread p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Thread> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.UncaughtException (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for uncaughtException, looked up on the first call.
		/// </summary>
		static IntPtr id_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_;
		/// <summary>
		/// Forwards the thread and throwable to Java as JValue arguments. Subclasses that override
		/// this and call base get the Java behaviour through the nonvirtual path.
		/// </summary>
		[Register ("uncaughtException", "(Ljava/lang/Thread;Ljava/lang/Throwable;)V", "GetUncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_Handler")]
		public virtual unsafe void UncaughtException (global::Java.Lang.Thread p0, global::Java.Lang.Throwable p1)
		{
			if (id_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "uncaughtException", "(Ljava/lang/Thread;Ljava/lang/Throwable;)V");
			// The exact-type test chooses a virtual call; for subclasses the call goes
			// nonvirtually through ThresholdClass.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_, new JValue (p0), new JValue (p1));
		}
	}
	/// <summary>
	/// Sealed binding for a Java class of key names. DoNotGenerateAcw means no Java wrapper is
	/// emitted for it.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/google/analytics/tracking/android/Fields", DoNotGenerateAcw=true)]
	public sealed class Fields : global::Java.Lang.Object {
		/// <summary>
		/// Each constant is a C# const, so its value is compiled into calling assemblies. Changing
		/// a value needs those callers rebuilt. The attribute ties the constant to its Java field
		/// name.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("ANDROID_APP_UID")]
		public const string AndroidAppUid = (string) "AppUID";

		[global::Android.Runtime.RegisterAttribute ("ANONYMIZE_IP")]
		public const string AnonymizeIp = (string) "&aip";

		[global::Android.Runtime.RegisterAttribute ("APP_ID")]
		public const string AppId = (string) "&aid";

		[global::Android.Runtime.RegisterAttribute ("APP_INSTALLER_ID")]
		public const string AppInstallerId = (string) "&aiid";

		[global::Android.Runtime.RegisterAttribute ("APP_NAME")]
		public const string AppName = (string) "&an";

		[global::Android.Runtime.RegisterAttribute ("APP_VERSION")]
		public const string AppVersion = (string) "&av";

		[global::Android.Runtime.RegisterAttribute ("CAMPAIGN_CONTENT")]
		public const string CampaignContent = (string) "&cc";

		[global::Android.Runtime.RegisterAttribute ("CAMPAIGN_ID")]
		public const string CampaignId = (string) "&ci";

		[global::Android.Runtime.RegisterAttribute ("CAMPAIGN_KEYWORD")]
		public const string CampaignKeyword = (string) "&ck";

		[global::Android.Runtime.RegisterAttribute ("CAMPAIGN_MEDIUM")]
		public const string CampaignMedium = (string) "&cm";

		[global::Android.Runtime.RegisterAttribute ("CAMPAIGN_NAME")]
		public const string CampaignName = (string) "&cn";

		[global::Android.Runtime.RegisterAttribute ("CAMPAIGN_SOURCE")]
		public const string CampaignSource = (string) "&cs";

		[global::Android.Runtime.RegisterAttribute ("CLIENT_ID")]
		public const string ClientId = (string) "&cid";

		[global::Android.Runtime.RegisterAttribute ("CURRENCY_CODE")]
		public const string CurrencyCode = (string) "&cu";

		/// <summary>
		/// Holds the same string as ScreenName, so code using either constant writes to the same
		/// key.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("DESCRIPTION")]
		public const string Description = (string) "&cd";

		[global::Android.Runtime.RegisterAttribute ("ENCODING")]
		public const string Encoding = (string) "&de";

		[global::Android.Runtime.RegisterAttribute ("EVENT_ACTION")]
		public const string EventAction = (string) "&ea";

		[global::Android.Runtime.RegisterAttribute ("EVENT_CATEGORY")]
		public const string EventCategory = (string) "&ec";

		[global::Android.Runtime.RegisterAttribute ("EVENT_LABEL")]
		public const string EventLabel = (string) "&el";

		[global::Android.Runtime.RegisterAttribute ("EVENT_VALUE")]
		public const string EventValue = (string) "&ev";

		[global::Android.Runtime.RegisterAttribute ("EX_DESCRIPTION")]
		public const string ExDescription = (string) "&exd";

		[global::Android.Runtime.RegisterAttribute ("EX_FATAL")]
		public const string ExFatal = (string) "&exf";

		[global::Android.Runtime.RegisterAttribute ("FLASH_VERSION")]
		public const string FlashVersion = (string) "&fl";

		[global::Android.Runtime.RegisterAttribute ("HIT_TYPE")]
		public const string HitType = (string) "&t";

		[global::Android.Runtime.RegisterAttribute ("HOSTNAME")]
		public const string Hostname = (string) "&dh";

		[global::Android.Runtime.RegisterAttribute ("ITEM_CATEGORY")]
		public const string ItemCategory = (string) "&iv";

		[global::Android.Runtime.RegisterAttribute ("ITEM_NAME")]
		public const string ItemName = (string) "&in";

		[global::Android.Runtime.RegisterAttribute ("ITEM_PRICE")]
		public const string ItemPrice = (string) "&ip";

		[global::Android.Runtime.RegisterAttribute ("ITEM_QUANTITY")]
		public const string ItemQuantity = (string) "&iq";

		[global::Android.Runtime.RegisterAttribute ("ITEM_SKU")]
		public const string ItemSku = (string) "&ic";

		[global::Android.Runtime.RegisterAttribute ("JAVA_ENABLED")]
		public const string JavaEnabled = (string) "&je";

		[global::Android.Runtime.RegisterAttribute ("LANGUAGE")]
		public const string Language = (string) "&ul";

		[global::Android.Runtime.RegisterAttribute ("LOCATION")]
		public const string Location = (string) "&dl";

		[global::Android.Runtime.RegisterAttribute ("NON_INTERACTION")]
		public const string NonInteraction = (string) "&ni";

		[global::Android.Runtime.RegisterAttribute ("PAGE")]
		public const string Page = (string) "&dp";

		[global::Android.Runtime.RegisterAttribute ("REFERRER")]
		public const string Referrer = (string) "&dr";

		[global::Android.Runtime.RegisterAttribute ("SAMPLE_RATE")]
		public const string SampleRate = (string) "&sf";

		[global::Android.Runtime.RegisterAttribute ("SCREEN_COLORS")]
		public const string ScreenColors = (string) "&sd";

		/// <summary>
		/// Shares its value with Description, so both constants address one key.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("SCREEN_NAME")]
		public const string ScreenName = (string) "&cd";

		[global::Android.Runtime.RegisterAttribute ("SCREEN_RESOLUTION")]
		public const string ScreenResolution = (string) "&sr";

		[global::Android.Runtime.RegisterAttribute ("SESSION_CONTROL")]
		public const string SessionControl = (string) "&sc";

		[global::Android.Runtime.RegisterAttribute ("SOCIAL_ACTION")]
		public const string SocialAction = (string) "&sa";

		[global::Android.Runtime.RegisterAttribute ("SOCIAL_NETWORK")]
		public const string SocialNetwork = (string) "&sn";

		[global::Android.Runtime.RegisterAttribute ("SOCIAL_TARGET")]
		public const string SocialTarget = (string) "&st";

		[global::Android.Runtime.RegisterAttribute ("TIMING_CATEGORY")]
		public const string TimingCategory = (string) "&utc";

		[global::Android.Runtime.RegisterAttribute ("TIMING_LABEL")]
		public const string TimingLabel = (string) "&utl";

		[global::Android.Runtime.RegisterAttribute ("TIMING_VALUE")]
		public const string TimingValue = (string) "&utt";

		[global::Android.Runtime.RegisterAttribute ("TIMING_VAR")]
		public const string TimingVar = (string) "&utv";

		[global::Android.Runtime.RegisterAttribute ("TITLE")]
		public const string Title = (string) "&dt";

		[global::Android.Runtime.RegisterAttribute ("TRACKING_ID")]
		public const string TrackingId = (string) "&tid";

		[global::Android.Runtime.RegisterAttribute ("TRANSACTION_AFFILIATION")]
		public const string TransactionAffiliation = (string) "&ta";

		[global::Android.Runtime.RegisterAttribute ("TRANSACTION_ID")]
		public const string TransactionId = (string) "&ti";

		[global::Android.Runtime.RegisterAttribute ("TRANSACTION_REVENUE")]
		public const string TransactionRevenue = (string) "&tr";

		[global::Android.Runtime.RegisterAttribute ("TRANSACTION_SHIPPING")]
		public const string TransactionShipping = (string) "&ts";

		[global::Android.Runtime.RegisterAttribute ("TRANSACTION_TAX")]
		public const string TransactionTax = (string) "&tt";

		[global::Android.Runtime.RegisterAttribute ("USE_SECURE")]
		public const string UseSecure = (string) "useSecure";

		[global::Android.Runtime.RegisterAttribute ("VIEWPORT_SIZE")]
		public const string ViewportSize = (string) "&vp";
		/// <summary>
		/// Cache for the Fields class reference, filled by the first class_ref access.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every static helper below relies on class_ref to resolve its method and make its call.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				// Looks up and caches the class reference the same way as in ExceptionReporter,
				// but for the Fields class.
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/Fields", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Fields); }
		}

		/// <summary>
		/// Internal, so only this assembly can wrap an existing Java handle. Fields has no public
		/// constructor.
		/// </summary>
		internal Fields (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached static method ID for contentGroup. It is zero until the first ContentGroup call.
		/// </summary>
		static IntPtr id_contentGroup_I;

		/// <summary>
		/// Calls the static Java method through the class reference alone, with no instance. The
		/// int goes through JNI by value. The returned Java string becomes a managed string, and
		/// TransferLocalRef frees the local reference.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("contentGroup", "(I)Ljava/lang/String;", "")]
		public static unsafe string ContentGroup (int p0)
		{
			if (id_contentGroup_I == IntPtr.Zero)
				id_contentGroup_I = JNIEnv.GetStaticMethodID (class_ref, "contentGroup", "(I)Ljava/lang/String;");
			// The try has an empty finally and adds no cleanup beyond the TransferLocalRef
			// conversion.
			try {
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_contentGroup_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		/// <summary>
		/// Cached static method ID for customDimension, resolved on first use.
		/// </summary>
		static IntPtr id_customDimension_I;

		/// <summary>
		/// Same path as ContentGroup. For example, CustomDimension(3) passes 3 to the Java static
		/// method and returns the string it builds, converted to managed form.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("customDimension", "(I)Ljava/lang/String;", "")]
		public static unsafe string CustomDimension (int p0)
		{
			if (id_customDimension_I == IntPtr.Zero)
				id_customDimension_I = JNIEnv.GetStaticMethodID (class_ref, "customDimension", "(I)Ljava/lang/String;");
			try {
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_customDimension_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		/// <summary>
		/// Cached static method ID for customMetric, resolved on first use.
		/// </summary>
		static IntPtr id_customMetric_I;

		/// <summary>
		/// Same static call path as the other two helpers, with the index passed unchanged as a
		/// Java int.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("customMetric", "(I)Ljava/lang/String;", "")]
		public static unsafe string CustomMetric (int p0)
		{
			if (id_customMetric_I == IntPtr.Zero)
				id_customMetric_I = JNIEnv.GetStaticMethodID (class_ref, "customMetric", "(I)Ljava/lang/String;");
			try {
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_customMetric_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
	/// <summary>
	/// Abstract binding for a Java class whose three operations must be supplied by a managed
	/// subclass. Java calls into them arrive through the n_ callbacks.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/google/analytics/tracking/android/ServiceManager", DoNotGenerateAcw=true)]
	public abstract class ServiceManager : global::Java.Lang.Object {

		/// <summary>
		/// Class reference cache for ServiceManager, shared by the constructor and method lookups.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/ServiceManager", ref java_class_handle);
			}
		}
		/// <summary>
		/// Returns this class's reference, so subclasses that rely on it resolve against
		/// ServiceManager.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ServiceManager); }
		}

		/// <summary>
		/// Wraps an existing Java ServiceManager object. transfer decides who owns the reference.
		/// </summary>
		protected ServiceManager (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached ID of the no-argument Java constructor.
		/// </summary>
		static IntPtr id_ctor;

		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe ServiceManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips construction when a Java peer is already attached, such as when Java created
			// the object first.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass gets its own Java peer type via CreateInstance. The empty JValue
			// array matches the "()V" signature.
			if (GetType () != typeof (ServiceManager)) {
				SetHandle (
						JNIEnv.CreateInstance (GetType (), "()V", new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				// Returning here keeps a second Java object from being created.
				return;
			}

			// Resolves the constructor ID once before NewObject uses it.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// The new local reference is converted into the wrapper's own reference, and the local
			// one is released.
			SetHandle (
					JNIEnv.NewObject (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Marshalling delegate for dispatchLocalHits, built on first request.
		/// </summary>
		static Delegate cb_dispatchLocalHits;
#pragma warning disable 0169
		/// <summary>
		/// Referenced by name from DispatchLocalHits' Register attribute, so the runtime can
		/// connect Java's method to the callback below.
		/// </summary>
		static Delegate GetDispatchLocalHitsHandler ()
		{
			if (cb_dispatchLocalHits == null)
				cb_dispatchLocalHits = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DispatchLocalHits);
			return cb_dispatchLocalHits;
		}

		/// <summary>
		/// Java calls to dispatchLocalHits on the peer land here and are forwarded to the
		/// subclass's implementation of the abstract method.
		/// </summary>
		static void n_DispatchLocalHits (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Analytics.Tracking.Android.ServiceManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.ServiceManager> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.DispatchLocalHits ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Marshalling delegate for setForceLocalDispatch, built on first request.
		/// </summary>
		static Delegate cb_setForceLocalDispatch;
#pragma warning disable 0169
		/// <summary>
		/// Referenced by name from SetForceLocalDispatch's Register attribute.
		/// </summary>
		static Delegate GetSetForceLocalDispatchHandler ()
		{
			if (cb_setForceLocalDispatch == null)
				cb_setForceLocalDispatch = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetForceLocalDispatch);
			return cb_setForceLocalDispatch;
		}

		/// <summary>
		/// Maps the borrowed Java this to its managed wrapper, then invokes the subclass's
		/// SetForceLocalDispatch.
		/// </summary>
		static void n_SetForceLocalDispatch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Analytics.Tracking.Android.ServiceManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.ServiceManager> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetForceLocalDispatch ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Marshalling delegate for setLocalDispatchPeriod, whose Action type includes the int
		/// parameter.
		/// </summary>
		static Delegate cb_setLocalDispatchPeriod_I;
#pragma warning disable 0169
		/// <summary>
		/// Referenced by name from SetLocalDispatchPeriod's Register attribute, and builds the
		/// delegate with the three-argument shape the int method needs.
		/// </summary>
		static Delegate GetSetLocalDispatchPeriod_IHandler ()
		{
			if (cb_setLocalDispatchPeriod_I == null)
				cb_setLocalDispatchPeriod_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetLocalDispatchPeriod_I);
			return cb_setLocalDispatchPeriod_I;
		}

		/// <summary>
		/// The int arrives as a plain value, so it needs no handle conversion. For example, 30 from
		/// Java reaches SetLocalDispatchPeriod as 30.
		/// </summary>
		static void n_SetLocalDispatchPeriod_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Google.Analytics.Tracking.Android.ServiceManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Tracking.Android.ServiceManager> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLocalDispatchPeriod (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The abstract members have no Java call path of their own here. A managed subclass must
		/// implement them, and Java reaches those implementations through the handlers named in
		/// each Register attribute.
		/// </summary>
		[global::Android.Runtime.Register ("dispatchLocalHits", "()V", "GetDispatchLocalHitsHandler")]
		public abstract void DispatchLocalHits ();

		[global::Android.Runtime.Register ("setForceLocalDispatch", "()V", "GetSetForceLocalDispatchHandler")]
		public abstract void SetForceLocalDispatch ();

		/// <summary>
		/// The JNI signature "(I)V" must keep matching the Action&lt;IntPtr, IntPtr, int&gt;
		/// delegate shape used by its handler.
		/// </summary>
		[global::Android.Runtime.Register ("setLocalDispatchPeriod", "(I)V", "GetSetLocalDispatchPeriod_IHandler")]
		public abstract void SetLocalDispatchPeriod (int p0);
	}
}
