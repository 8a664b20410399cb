/*
 * Binds the abstract Java class com/galmeria/Configuration so .NET code can read and set its
 * settings. String constants name configuration keys, and several V3 names share the value of the
 * unversioned one: AppId, FeedbackEnabled, MailboxTitle, MoreAppsEnabled and Rtl. Static
 * properties call the Java class's static getters and setters through JNI, and each looks up its
 * method ID on first use and caches it in a static field. The virtual instance members call into
 * Java, and each has a registered handler through which Java calls reach .NET overrides.
 * ConfigurationInvoker supplies a non-abstract type for wrapping Java instances.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Galmeria
{
	/// <summary>
	/// <para>Configuration for Galmeria SDK</para>
	/// </summary>
	/// <java-name>
	/// com/galmeria/Configuration
	/// </java-name>
	[global::Android.Runtime.Register ("com/galmeria/Configuration", DoNotGenerateAcw=true)]
	public abstract class Configuration : global::Java.Lang.Object {
		/// <java-name>
		/// APP_ID
		/// </java-name>
		[global::Android.Runtime.Register ("APP_ID")]
		public const string AppId = (string) "id";
		/// <java-name>
		/// APP_ID_V3
		/// </java-name>
		[global::Android.Runtime.Register ("APP_ID_V3")]
		public const string AppIdV3 = (string) "id";
		/// <java-name>
		/// COPPA_ENABLE
		/// </java-name>
		[global::Android.Runtime.Register ("COPPA_ENABLE")]
		public const string CoppaEnable = (string) "coppa";
		/// <java-name>
		/// COPPA_LINK
		/// </java-name>
		[global::Android.Runtime.Register ("COPPA_LINK")]
		public const string CoppaLink = (string) "coppa_link";
		/// <java-name>
		/// COPPA_SHOWN
		/// </java-name>
		[global::Android.Runtime.Register ("COPPA_SHOWN")]
		public const string CoppaShown = (string) "coppa_shown";
		/// <java-name>
		/// COUNTRY_CODE
		/// </java-name>
		[global::Android.Runtime.Register ("COUNTRY_CODE")]
		public const string CountryCode = (string) "countryCode";
		/// <java-name>
		/// CUSTOM_INBOX
		/// </java-name>
		[global::Android.Runtime.Register ("CUSTOM_INBOX")]
		public const string CustomInbox = (string) "customInbox";
		/// <java-name>
		/// DEFAULT_VALUES
		/// </java-name>
		[global::Android.Runtime.Register ("DEFAULT_VALUES")]
		public const string DefaultValues = (string) "default_values";
		/// <java-name>
		/// DELETED_MSGS
		/// </java-name>
		[global::Android.Runtime.Register ("DELETED_MSGS")]
		public const string DeletedMsgs = (string) "del_messages";
		/// <java-name>
		/// FEEDBACK_ENABLED
		/// </java-name>
		[global::Android.Runtime.Register ("FEEDBACK_ENABLED")]
		public const string FeedbackEnabled = (string) "feedback";
		/// <java-name>
		/// FEEDBACK_ENABLED_V3
		/// </java-name>
		[global::Android.Runtime.Register ("FEEDBACK_ENABLED_V3")]
		public const string FeedbackEnabledV3 = (string) "feedback";
		/// <java-name>
		/// HAS_INBOX_V3
		/// </java-name>
		[global::Android.Runtime.Register ("HAS_INBOX_V3")]
		public const string HasInboxV3 = (string) "inbox";
		/// <java-name>
		/// IS_DELETED
		/// </java-name>
		[global::Android.Runtime.Register ("IS_DELETED")]
		public const string IsDeleted = (string) "deleted";
		/// <java-name>
		/// LAST_CHECKED
		/// </java-name>
		[global::Android.Runtime.Register ("LAST_CHECKED")]
		public const string LastChecked = (string) "last_checked";
		/// <java-name>
		/// LINK_SQS
		/// </java-name>
		[global::Android.Runtime.Register ("LINK_SQS")]
		public const string LinkSqs = (string) "sqs_link";
		/// <java-name>
		/// MAILBOX_TITLE
		/// </java-name>
		[global::Android.Runtime.Register ("MAILBOX_TITLE")]
		public const string MailboxTitle = (string) "mailboxTitle";
		/// <java-name>
		/// MAILBOX_TITLE_V3
		/// </java-name>
		[global::Android.Runtime.Register ("MAILBOX_TITLE_V3")]
		public const string MailboxTitleV3 = (string) "mailboxTitle";
		/// <java-name>
		/// MORE_APPS_ENABLED
		/// </java-name>
		[global::Android.Runtime.Register ("MORE_APPS_ENABLED")]
		public const string MoreAppsEnabled = (string) "moreApps";
		/// <java-name>
		/// MORE_APPS_ENABLED_V3
		/// </java-name>
		[global::Android.Runtime.Register ("MORE_APPS_ENABLED_V3")]
		public const string MoreAppsEnabledV3 = (string) "moreApps";
		/// <java-name>
		/// PASS_SQS
		/// </java-name>
		[global::Android.Runtime.Register ("PASS_SQS")]
		public const string PassSqs = (string) "key";
		/// <java-name>
		/// POWERED_LINK_V3
		/// </java-name>
		[global::Android.Runtime.Register ("POWERED_LINK_V3")]
		public const string PoweredLinkV3 = (string) "powered";
		/// <java-name>
		/// PROJECT_ID
		/// </java-name>
		[global::Android.Runtime.Register ("PROJECT_ID")]
		public const string ProjectId = (string) "projectId";
		/// <java-name>
		/// PUSH_ENABLED
		/// </java-name>
		[global::Android.Runtime.Register ("PUSH_ENABLED")]
		public const string PushEnabled = (string) "pushEnabled";
		/// <java-name>
		/// PUSH_ENABLED_V3
		/// </java-name>
		[global::Android.Runtime.Register ("PUSH_ENABLED_V3")]
		public const string PushEnabledV3 = (string) "push";
		/// <java-name>
		/// RTL
		/// </java-name>
		[global::Android.Runtime.Register ("RTL")]
		public const string Rtl = (string) "RTL";
		/// <java-name>
		/// RTL_V3
		/// </java-name>
		[global::Android.Runtime.Register ("RTL_V3")]
		public const string RtlV3 = (string) "RTL";
		/// <java-name>
		/// SLEEP
		/// </java-name>
		[global::Android.Runtime.Register ("SLEEP")]
		public const string Sleep = (string) "sleep";
		/// <java-name>
		/// SOUND_ENABLED
		/// </java-name>
		[global::Android.Runtime.Register ("SOUND_ENABLED")]
		public const string SoundEnabled = (string) "soundEnabled";
		/// <java-name>
		/// SOUND_ENABLED_V3
		/// </java-name>
		[global::Android.Runtime.Register ("SOUND_ENABLED_V3")]
		public const string SoundEnabledV3 = (string) "sound";
		/// <java-name>
		/// SPALSH
		/// </java-name>
		[global::Android.Runtime.Register ("SPALSH")]
		public const string Spalsh = (string) "splash";
		/// <java-name>
		/// TIMEOUT
		/// </java-name>
		[global::Android.Runtime.Register ("TIMEOUT")]
		public const string Timeout = (string) "timeout";
		/// <java-name>
		/// UDIDHASHED
		/// </java-name>
		[global::Android.Runtime.Register ("UDIDHASHED")]
		public const string Udidhashed = (string) "UDIDHashed";
		/// <java-name>
		/// UNIX_TIME
		/// </java-name>
		[global::Android.Runtime.Register ("UNIX_TIME")]
		public const string UnixTime = (string) "unix_time";
		/// <java-name>
		/// USER_SQS
		/// </java-name>
		[global::Android.Runtime.Register ("USER_SQS")]
		public const string UserSqs = (string) "secret";
		/// <java-name>
		/// UUID
		/// </java-name>
		[global::Android.Runtime.Register ("UUID")]
		public const string Uuid = (string) "uuid";
		/// <java-name>
		/// VIBRATE_ENABLED
		/// </java-name>
		[global::Android.Runtime.Register ("VIBRATE_ENABLED")]
		public const string VibrateEnabled = (string) "vibrateEnabled";
		/// <java-name>
		/// VIBRATE_ENABLED_V3
		/// </java-name>
		[global::Android.Runtime.Register ("VIBRATE_ENABLED_V3")]
		public const string VibrateEnabledV3 = (string) "vibrate";
		/// <summary>
		/// Cached global class reference for com/galmeria/Configuration, resolved on first access
		/// and shared by every static and instance call below.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every method-ID lookup below passes this reference, so the class name string must match
		/// the Java class exactly; if it does not, the lookup fails and every member fails with it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/galmeria/Configuration", ref java_class_handle);
			}
		}

		/// <summary>
		/// The instance members compare GetType() with ThresholdType: an equal type gets an
		/// ordinary virtual Java call, and any other type gets a nonvirtual call on ThresholdClass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Configuration); }
		}

		/// <summary>
		/// Method ID of the Java no-argument constructor, looked up on first use and kept for later
		/// constructions.
		/// </summary>
		static IntPtr id_ctor;

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base whether it takes ownership of
		/// javaReference. ConfigurationInvoker builds its instances through this constructor.
		/// </summary>
		protected Configuration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Configuration () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When the base already holds a Java peer, returning here keeps a second Java object
			// from being made for the same .NET instance.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// For a .NET subclass the Java object is created from the Java type registered for
				// GetType(), so that Java calls on it can reach the subclass's overrides.
				if (GetType () != typeof (Configuration)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// FinishCreateInstance runs the ()V constructor on the allocated object; the
					// early return skips the path below, which builds a plain
					// com/galmeria/Configuration.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Both IDs stay zero until their accessor first runs, then hold the ID for every later
		/// call.
		/// </summary>
		static IntPtr id_getAppClientVersion;
		static IntPtr id_setAppClientVersion_Ljava_lang_String_;
		/// <java-name>
		/// getAppClientVersion
		/// </java-name>
		public static unsafe string AppClientVersion {
			// Register records the Java name and JNI signature: ()Ljava/lang/String; takes no
			// arguments and returns a java.lang.String.
			[global::Android.Runtime.Register ("getAppClientVersion", "()Ljava/lang/String;", "GetGetAppClientVersionHandler")]
			get {
				if (id_getAppClientVersion == IntPtr.Zero)
					id_getAppClientVersion = JNIEnv.GetStaticMethodID (class_ref, "getAppClientVersion", "()Ljava/lang/String;");
				try {
					 // CallStaticObjectMethod returns a local reference; GetString with
					 // TransferLocalRef turns it into a .NET string and releases that reference,
					 // so repeated reads do not fill the local reference table.
					 return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAppClientVersion), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setAppClientVersion", "(Ljava/lang/String;)V", "GetSetAppClientVersion_Ljava_lang_String_Handler")]
			set {
				if (id_setAppClientVersion_Ljava_lang_String_ == IntPtr.Zero)
					id_setAppClientVersion_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setAppClientVersion", "(Ljava/lang/String;)V");
				// The .NET string is copied into a new Java string, and its local reference is
				// deleted after the call; anything Java stored from it holds its own reference.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setAppClientVersion_Ljava_lang_String_, new JValue (native_value));
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// These Java method names begin with a capital G or S, unlike getAppClientVersion; the
		/// strings given to GetStaticMethodID must match the Java names letter for letter, case
		/// included.
		/// </summary>
		static IntPtr id_GetAppDefaultActivityClass;
		static IntPtr id_SetAppDefaultActivityClass_Ljava_lang_String_;
		/// <java-name>
		/// GetAppDefaultActivityClass
		/// </java-name>
		public static unsafe string AppDefaultActivityClass {
			[global::Android.Runtime.Register ("GetAppDefaultActivityClass", "()Ljava/lang/String;", "GetGetAppDefaultActivityClassHandler")]
			get {
				if (id_GetAppDefaultActivityClass == IntPtr.Zero)
					id_GetAppDefaultActivityClass = JNIEnv.GetStaticMethodID (class_ref, "GetAppDefaultActivityClass", "()Ljava/lang/String;");
				try {
					 return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_GetAppDefaultActivityClass), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("SetAppDefaultActivityClass", "(Ljava/lang/String;)V", "GetSetAppDefaultActivityClass_Ljava_lang_String_Handler")]
			set {
				if (id_SetAppDefaultActivityClass_Ljava_lang_String_ == IntPtr.Zero)
					id_SetAppDefaultActivityClass_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "SetAppDefaultActivityClass", "(Ljava/lang/String;)V");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_SetAppDefaultActivityClass_Ljava_lang_String_, new JValue (native_value));
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Read-only: only a getter is bound. The ()J signature returns a Java long, which is 64
		/// bits like a .NET long, so no conversion is needed.
		/// </summary>
		static IntPtr id_GetAppInboxMessageTimeout;
		/// <java-name>
		/// GetAppInboxMessageTimeout
		/// </java-name>
		public static unsafe long AppInboxMessageTimeout {
			[global::Android.Runtime.Register ("GetAppInboxMessageTimeout", "()J", "GetGetAppInboxMessageTimeoutHandler")]
			get {
				if (id_GetAppInboxMessageTimeout == IntPtr.Zero)
					id_GetAppInboxMessageTimeout = JNIEnv.GetStaticMethodID (class_ref, "GetAppInboxMessageTimeout", "()J");
				try {
					return JNIEnv.CallStaticLongMethod  (class_ref, id_GetAppInboxMessageTimeout);
				} finally {
				}
			}
		}

		/// <summary>
		/// Bound like the string properties, except that a Java boolean (Z) is passed and returned
		/// directly, with no local reference to create or delete.
		/// </summary>
		static IntPtr id_GetAppNoInbox;
		static IntPtr id_SetAppNoInbox_Z;
		/// <java-name>
		/// GetAppNoInbox
		/// </java-name>
		public static unsafe bool AppNoInbox {
			[global::Android.Runtime.Register ("GetAppNoInbox", "()Z", "GetGetAppNoInboxHandler")]
			get {
				if (id_GetAppNoInbox == IntPtr.Zero)
					id_GetAppNoInbox = JNIEnv.GetStaticMethodID (class_ref, "GetAppNoInbox", "()Z");
				try {
					return JNIEnv.CallStaticBooleanMethod  (class_ref, id_GetAppNoInbox);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("SetAppNoInbox", "(Z)V", "GetSetAppNoInbox_ZHandler")]
			set {
				if (id_SetAppNoInbox_Z == IntPtr.Zero)
					id_SetAppNoInbox_Z = JNIEnv.GetStaticMethodID (class_ref, "SetAppNoInbox", "(Z)V");
				// new JValue(value) passes the bool as the jboolean argument of SetAppNoInbox.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_SetAppNoInbox_Z, new JValue (value));
			}
		}

		/// <summary>
		/// Same getter and setter pattern as AppClientVersion, bound to the Java methods
		/// GetAppSDKKey and SetAppSDKKey.
		/// </summary>
		static IntPtr id_GetAppSDKKey;
		static IntPtr id_SetAppSDKKey_Ljava_lang_String_;
		/// <java-name>
		/// GetAppSDKKey
		/// </java-name>
		public static unsafe string AppSDKKey {
			[global::Android.Runtime.Register ("GetAppSDKKey", "()Ljava/lang/String;", "GetGetAppSDKKeyHandler")]
			get {
				if (id_GetAppSDKKey == IntPtr.Zero)
					id_GetAppSDKKey = JNIEnv.GetStaticMethodID (class_ref, "GetAppSDKKey", "()Ljava/lang/String;");
				try {
					 return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_GetAppSDKKey), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("SetAppSDKKey", "(Ljava/lang/String;)V", "GetSetAppSDKKey_Ljava_lang_String_Handler")]
			set {
				if (id_SetAppSDKKey_Ljava_lang_String_ == IntPtr.Zero)
					id_SetAppSDKKey_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "SetAppSDKKey", "(Ljava/lang/String;)V");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_SetAppSDKKey_Ljava_lang_String_, new JValue (native_value));
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Same pattern again, bound to GetAppSecretKey and SetAppSecretKey.
		/// </summary>
		static IntPtr id_GetAppSecretKey;
		static IntPtr id_SetAppSecretKey_Ljava_lang_String_;
		/// <java-name>
		/// GetAppSecretKey
		/// </java-name>
		public static unsafe string AppSecretKey {
			[global::Android.Runtime.Register ("GetAppSecretKey", "()Ljava/lang/String;", "GetGetAppSecretKeyHandler")]
			get {
				if (id_GetAppSecretKey == IntPtr.Zero)
					id_GetAppSecretKey = JNIEnv.GetStaticMethodID (class_ref, "GetAppSecretKey", "()Ljava/lang/String;");
				try {
					 return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_GetAppSecretKey), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("SetAppSecretKey", "(Ljava/lang/String;)V", "GetSetAppSecretKey_Ljava_lang_String_Handler")]
			set {
				if (id_SetAppSecretKey_Ljava_lang_String_ == IntPtr.Zero)
					id_SetAppSecretKey_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "SetAppSecretKey", "(Ljava/lang/String;)V");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_SetAppSecretKey_Ljava_lang_String_, new JValue (native_value));
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// A different Java method from SetAppVersion below: this static getter returns a String,
		/// while setAppVersion is an instance method taking an int.
		/// </summary>
		static IntPtr id_GetAppVersion;
		/// <java-name>
		/// GetAppVersion
		/// </java-name>
		public static unsafe string AppVersion {
			[global::Android.Runtime.Register ("GetAppVersion", "()Ljava/lang/String;", "GetGetAppVersionHandler")]
			get {
				if (id_GetAppVersion == IntPtr.Zero)
					id_GetAppVersion = JNIEnv.GetStaticMethodID (class_ref, "GetAppVersion", "()Ljava/lang/String;");
				try {
					 return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_GetAppVersion), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Boolean pair bound like AppNoInbox, to GetGalmeriaInboxEnable and
		/// SetGalmeriaInboxEnable.
		/// </summary>
		static IntPtr id_GetGalmeriaInboxEnable;
		static IntPtr id_SetGalmeriaInboxEnable_Z;
		/// <java-name>
		/// GetGalmeriaInboxEnable
		/// </java-name>
		public static unsafe bool GalmeriaInboxEnable {
			[global::Android.Runtime.Register ("GetGalmeriaInboxEnable", "()Z", "GetGetGalmeriaInboxEnableHandler")]
			get {
				if (id_GetGalmeriaInboxEnable == IntPtr.Zero)
					id_GetGalmeriaInboxEnable = JNIEnv.GetStaticMethodID (class_ref, "GetGalmeriaInboxEnable", "()Z");
				try {
					return JNIEnv.CallStaticBooleanMethod  (class_ref, id_GetGalmeriaInboxEnable);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("SetGalmeriaInboxEnable", "(Z)V", "GetSetGalmeriaInboxEnable_ZHandler")]
			set {
				if (id_SetGalmeriaInboxEnable_Z == IntPtr.Zero)
					id_SetGalmeriaInboxEnable_Z = JNIEnv.GetStaticMethodID (class_ref, "SetGalmeriaInboxEnable", "(Z)V");
				JNIEnv.CallStaticVoidMethod  (class_ref, id_SetGalmeriaInboxEnable_Z, new JValue (value));
			}
		}

		/// <summary>
		/// Unlike the capitalised Get and Set methods above, these Java names begin in lower case.
		/// </summary>
		static IntPtr id_getPushOpenActivity;
		static IntPtr id_setPushOpenActivity_Ljava_lang_String_;
		/// <java-name>
		/// getPushOpenActivity
		/// </java-name>
		public static unsafe string PushOpenActivity {
			[global::Android.Runtime.Register ("getPushOpenActivity", "()Ljava/lang/String;", "GetGetPushOpenActivityHandler")]
			get {
				if (id_getPushOpenActivity == IntPtr.Zero)
					id_getPushOpenActivity = JNIEnv.GetStaticMethodID (class_ref, "getPushOpenActivity", "()Ljava/lang/String;");
				try {
					 return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getPushOpenActivity), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setPushOpenActivity", "(Ljava/lang/String;)V", "GetSetPushOpenActivity_Ljava_lang_String_Handler")]
			set {
				if (id_setPushOpenActivity_Ljava_lang_String_ == IntPtr.Zero)
					id_setPushOpenActivity_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setPushOpenActivity", "(Ljava/lang/String;)V");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setPushOpenActivity_Ljava_lang_String_, new JValue (native_value));
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Holds the callback Java uses when getServerConfiguration runs on an object created from
		/// a .NET subclass; it is built once and reused, and the static field keeps it reachable
		/// while Java may still call it.
		/// </summary>
		static Delegate cb_getServerConfiguration;
		static IntPtr id_getServerConfiguration;
		/// <summary>
		/// Named by the third argument of the getter's Register attribute; the runtime calls it to
		/// get the callback when it registers the native method for a .NET subclass.
		/// </summary>
		static Delegate GetGetServerConfigurationHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_GetServerConfiguration so that an exception
			// thrown in .NET code is passed on to Java instead of crossing the JNI boundary
			// unhandled.
			if (cb_getServerConfiguration == null)
				cb_getServerConfiguration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetServerConfiguration);
			return cb_getServerConfiguration;
		}

		/// <summary>
		/// Entry point from Java: native__this is the Java object. GetObject finds or creates its
		/// .NET peer without taking ownership of a reference Java still owns, and the virtual
		/// property then runs, so a .NET override gives the answer.
		/// </summary>
		static bool n_GetServerConfiguration (IntPtr jnienv, IntPtr native__this)
		{
			Com.Galmeria.Configuration __this = global::Java.Lang.Object.GetObject<Com.Galmeria.Configuration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ServerConfiguration;
		}

		/// <java-name>
		/// getServerConfiguration
		/// </java-name>
		public virtual unsafe bool ServerConfiguration {
			[global::Android.Runtime.Register ("getServerConfiguration", "()Z", "GetGetServerConfigurationHandler")]
			get {
				if (id_getServerConfiguration == IntPtr.Zero)
					id_getServerConfiguration = JNIEnv.GetMethodID (class_ref, "getServerConfiguration", "()Z");
				try {
					// For the exact or invoker type, a virtual Java call lets Java dispatch
					// normally. For a .NET subclass, a virtual call would reach the subclass's
					// native method, run its override, and loop back here if that override calls
					// base; the nonvirtual call goes straight to the Java code in ThresholdClass.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_getServerConfiguration);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getServerConfiguration", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback pattern as getServerConfiguration, for the separate Java method
		/// getServerConfiguration_V3.
		/// </summary>
		static Delegate cb_getServerConfiguration_V3;
		static IntPtr id_getServerConfiguration_V3;
		static Delegate GetGetServerConfiguration_V3Handler ()
		{
			if (cb_getServerConfiguration_V3 == null)
				cb_getServerConfiguration_V3 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetServerConfiguration_V3);
			return cb_getServerConfiguration_V3;
		}

		static bool n_GetServerConfiguration_V3 (IntPtr jnienv, IntPtr native__this)
		{
			Com.Galmeria.Configuration __this = global::Java.Lang.Object.GetObject<Com.Galmeria.Configuration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ServerConfiguration_V3;
		}

		/// <java-name>
		/// getServerConfiguration_V3
		/// </java-name>
		public virtual unsafe bool ServerConfiguration_V3 {
			[global::Android.Runtime.Register ("getServerConfiguration_V3", "()Z", "GetGetServerConfiguration_V3Handler")]
			get {
				if (id_getServerConfiguration_V3 == IntPtr.Zero)
					id_getServerConfiguration_V3 = JNIEnv.GetMethodID (class_ref, "getServerConfiguration_V3", "()Z");
				try {
					// Same dispatch choice as ServerConfiguration: virtual for the exact or
					// invoker type, nonvirtual on ThresholdClass for a .NET subclass.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_getServerConfiguration_V3);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getServerConfiguration_V3", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// An Action rather than a Func because the Java method returns void; its int argument
		/// arrives as the third parameter.
		/// </summary>
		static Delegate cb_setAppVersion_I;
		static IntPtr id_setAppVersion_I;
		static Delegate GetSetAppVersion_IHandler ()
		{
			if (cb_setAppVersion_I == null)
				cb_setAppVersion_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetAppVersion_I);
			return cb_setAppVersion_I;
		}

		/// <summary>
		/// The Java int fits a .NET int unchanged and is passed to the virtual SetAppVersion, so a
		/// .NET override receives it.
		/// </summary>
		static void n_SetAppVersion_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Com.Galmeria.Configuration __this = global::Java.Lang.Object.GetObject<Com.Galmeria.Configuration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAppVersion (p0);
		}

		/// <java-name>
		/// setAppVersion
		/// </java-name>
		[global::Android.Runtime.Register ("setAppVersion", "(I)V", "GetSetAppVersion_IHandler")]
		public virtual unsafe void SetAppVersion (int p0)
		{
			// (I)V takes one int and returns nothing. The ID is looked up on class_ref, so it
			// belongs to com/galmeria/Configuration whatever the runtime type is.
			if (id_setAppVersion_I == IntPtr.Zero)
				id_setAppVersion_I = JNIEnv.GetMethodID (class_ref, "setAppVersion", "(I)V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setAppVersion_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAppVersion", "(I)V"), new JValue (p0));
			} finally {
			}
		}

	}

	/// <summary>
	/// A non-abstract type that can wrap a Java Configuration object when no .NET subclass instance
	/// exists for it, since the abstract Configuration cannot be created; it is registered under
	/// the same Java name.
	/// </summary>
	[global::Android.Runtime.Register ("com/galmeria/Configuration", DoNotGenerateAcw=true)]
	internal class ConfigurationInvoker : Configuration {

		/// <summary>
		/// Passes the handle and ownership straight to Configuration's protected wrapping
		/// constructor, so no new Java object is created.
		/// </summary>
		public ConfigurationInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returning the invoker's own type makes GetType() == ThresholdType true for invoker
		/// instances, so the instance members make ordinary virtual Java calls on the wrapped
		/// object.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ConfigurationInvoker); }
		}

	}

}
#pragma warning restore 1591
