/*
 * Exposes the Java class com/galmeria/Galmeria to managed code through JNI. Apart from the
 * constructors and the two Threshold overrides, every member is static and forwards to the static
 * Java method named in its Register attribute, so callers never need an instance. Each member has
 * its own static IntPtr field that caches the Java method ID, looked up by name and JNI signature
 * on first use against the global class reference that class_ref resolves once. Managed strings
 * and lists become local Java references before a call and are released right after it, while
 * returned Java references are handed to the managed wrapper or string that is built from them.
 * Beyond these cached handles and IDs the class keeps no state, enforces no order of calls and
 * caches no property values.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.OS;
using Android.Content;
using Java.Lang;
using Com.Galmeria;

using System.Collections;

using Java.Interop;

namespace Com.Galmeria {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']"
	[global::Android.Runtime.Register ("com/galmeria/Galmeria", DoNotGenerateAcw=true)]
	public class GalmeriaService : Java.Lang.Object {
		/// <summary>
		/// Holds the global reference to the Java class once FindClass has filled it in; it stays
		/// zero until class_ref is first read. Every method lookup and static call in the class
		/// goes through it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// The new modifier hides the base member of the same name, so code in this class resolves
		/// to this Java class rather than to java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// The handle field is passed by ref so FindClass can store the reference it
				// obtains and, while the field is nonzero, return it again without another lookup.
				// JNI expects the class name with slashes, not dots.
				return JNIEnv.FindClass ("com/galmeria/Galmeria", ref java_class_handle);
			}
		}


		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this binding stands for; the base compares them with an instance's
		/// runtime type to tell this class from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GalmeriaService); }
		}

		/// <summary>
		/// Used when a Java object already exists and only needs a managed wrapper; no Java
		/// constructor runs, and transfer decides whether the wrapper takes over the given
		/// reference or makes its own.
		/// </summary>
		protected GalmeriaService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the ID of the no-argument Java constructor. It is used only when the exact type
		/// GalmeriaService is constructed, never for subclasses.
		/// </summary>
		static IntPtr id_ctor;

		// sgen-managed constructor
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public GalmeriaService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already attached to this object, so the body
			// returns without creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass must be backed by an instance of its own Java type, not of
			// com/galmeria/Galmeria, so this path creates the object from the runtime type instead
			// of using class_ref and the cached constructor ID.
			if (GetType () != typeof (GalmeriaService)) {
				// TransferLocalRef lets SetHandle take over the local reference returned by
				// StartCreateInstance, so it is not released separately here.
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor ID is resolved once and then reused; "<init>" with "()V" is the JNI
			// name and signature of a no-argument constructor.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Creation is split in two: StartCreateInstance allocates the Java object and
			// SetHandle binds it to this managed instance before FinishCreateInstance runs the
			// Java constructor, so the managed peer already exists if that constructor calls back
			// into managed code.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}


		/// <summary>
		/// Zero means the method ID has not been looked up yet. The same pattern repeats for every
		/// id_ field below: one field per Java method and signature, filled on first use and reused
		/// afterward.
		/// </summary>
		static IntPtr id_getGalmeriaAppID;
		/// <summary>
		/// The Java member is static, so no instance of GalmeriaService is needed. The value is
		/// fetched from Java on every read and never cached here.
		/// </summary>
		public static unsafe string GalmeriaAppID {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getGalmeriaAppID' and count(parameter)=0]"
			[Register ("getGalmeriaAppID", "()Ljava/lang/String;", "GetGetGalmeriaAppIDHandler")]
			get {
				// The lookup uses both name and signature; "()Ljava/lang/String;" means no
				// arguments and a String result. If either does not match the Java class, the
				// lookup fails on the first read instead of at load time.
				if (id_getGalmeriaAppID == IntPtr.Zero)
					id_getGalmeriaAppID = JNIEnv.GetStaticMethodID (class_ref, "getGalmeriaAppID", "()Ljava/lang/String;");
				// GetString builds a managed string from the returned Java string, and
				// TransferLocalRef makes it release the local reference afterward, so reading the
				// property in a loop does not accumulate references.
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getGalmeriaAppID), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getBadgeEnableValue;
		/// <summary>
		/// "()Z" is a Java boolean result; CallStaticBooleanMethod returns it as a managed bool
		/// directly, with no reference to release.
		/// </summary>
		public static unsafe bool BadgeEnableValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getBadgeEnableValue' and count(parameter)=0]"
			[Register ("getBadgeEnableValue", "()Z", "GetGetBadgeEnableValueHandler")]
			get {
				if (id_getBadgeEnableValue == IntPtr.Zero)
					id_getBadgeEnableValue = JNIEnv.GetStaticMethodID (class_ref, "getBadgeEnableValue", "()Z");
				return JNIEnv.CallStaticBooleanMethod  (class_ref, id_getBadgeEnableValue);
			}
		}

		static IntPtr id_getDeviceAlias;
		/// <summary>
		/// Nothing is stored on the managed side, so a read after SetDeviceAlias or
		/// RemoveDeviceAlias asks Java again instead of returning an older managed copy.
		/// </summary>
		public static unsafe string DeviceAlias {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getDeviceAlias' and count(parameter)=0]"
			[Register ("getDeviceAlias", "()Ljava/lang/String;", "GetGetDeviceAliasHandler")]
			get {
				if (id_getDeviceAlias == IntPtr.Zero)
					id_getDeviceAlias = JNIEnv.GetStaticMethodID (class_ref, "getDeviceAlias", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceAlias), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getDeviceCountry;
		/// <summary>
		/// Same string-returning pattern as DeviceAlias: lazy ID lookup, static call, then
		/// conversion with the local reference released.
		/// </summary>
		public static unsafe string DeviceCountry {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getDeviceCountry' and count(parameter)=0]"
			[Register ("getDeviceCountry", "()Ljava/lang/String;", "GetGetDeviceCountryHandler")]
			get {
				if (id_getDeviceCountry == IntPtr.Zero)
					id_getDeviceCountry = JNIEnv.GetStaticMethodID (class_ref, "getDeviceCountry", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceCountry), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getDeviceDensity;
		/// <summary>
		/// The Java method returns a String, so the value reaches managed code as text; any numeric
		/// use requires parsing by the caller.
		/// </summary>
		public static unsafe string DeviceDensity {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getDeviceDensity' and count(parameter)=0]"
			[Register ("getDeviceDensity", "()Ljava/lang/String;", "GetGetDeviceDensityHandler")]
			get {
				if (id_getDeviceDensity == IntPtr.Zero)
					id_getDeviceDensity = JNIEnv.GetStaticMethodID (class_ref, "getDeviceDensity", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceDensity), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getDeviceLocale;
		/// <summary>
		/// Like the other device properties, each read performs one JNI call; callers that need the
		/// value several times can hold it in a local variable.
		/// </summary>
		public static unsafe string DeviceLocale {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getDeviceLocale' and count(parameter)=0]"
			[Register ("getDeviceLocale", "()Ljava/lang/String;", "GetGetDeviceLocaleHandler")]
			get {
				if (id_getDeviceLocale == IntPtr.Zero)
					id_getDeviceLocale = JNIEnv.GetStaticMethodID (class_ref, "getDeviceLocale", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceLocale), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getDeviceOsName;
		/// <summary>
		/// Returns whatever string the Java method yields, converted through GetString with its
		/// local reference released.
		/// </summary>
		public static unsafe string DeviceOsName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getDeviceOsName' and count(parameter)=0]"
			[Register ("getDeviceOsName", "()Ljava/lang/String;", "GetGetDeviceOsNameHandler")]
			get {
				if (id_getDeviceOsName == IntPtr.Zero)
					id_getDeviceOsName = JNIEnv.GetStaticMethodID (class_ref, "getDeviceOsName", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceOsName), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getDeviceOsNumber;
		/// <summary>
		/// Typed as a string by the "()Ljava/lang/String;" signature, not as a number, so it is
		/// compared as text unless the caller parses it.
		/// </summary>
		public static unsafe string DeviceOsNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getDeviceOsNumber' and count(parameter)=0]"
			[Register ("getDeviceOsNumber", "()Ljava/lang/String;", "GetGetDeviceOsNumberHandler")]
			get {
				if (id_getDeviceOsNumber == IntPtr.Zero)
					id_getDeviceOsNumber = JNIEnv.GetStaticMethodID (class_ref, "getDeviceOsNumber", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceOsNumber), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getDevicePlatform;
		/// <summary>
		/// Follows the same lazy lookup and string conversion as the other device properties.
		/// </summary>
		public static unsafe string DevicePlatform {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getDevicePlatform' and count(parameter)=0]"
			[Register ("getDevicePlatform", "()Ljava/lang/String;", "GetGetDevicePlatformHandler")]
			get {
				if (id_getDevicePlatform == IntPtr.Zero)
					id_getDevicePlatform = JNIEnv.GetStaticMethodID (class_ref, "getDevicePlatform", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDevicePlatform), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getDeviceResolution;
		/// <summary>
		/// The Java signature returns a String, so any width or height inside it is not split out
		/// here.
		/// </summary>
		public static unsafe string DeviceResolution {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getDeviceResolution' and count(parameter)=0]"
			[Register ("getDeviceResolution", "()Ljava/lang/String;", "GetGetDeviceResolutionHandler")]
			get {
				if (id_getDeviceResolution == IntPtr.Zero)
					id_getDeviceResolution = JNIEnv.GetStaticMethodID (class_ref, "getDeviceResolution", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceResolution), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getDeviceSdkVersion;
		/// <summary>
		/// Returned as a string rather than an int, matching the Java signature; a numeric
		/// comparison needs parsing first.
		/// </summary>
		public static unsafe string DeviceSdkVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getDeviceSdkVersion' and count(parameter)=0]"
			[Register ("getDeviceSdkVersion", "()Ljava/lang/String;", "GetGetDeviceSdkVersionHandler")]
			get {
				if (id_getDeviceSdkVersion == IntPtr.Zero)
					id_getDeviceSdkVersion = JNIEnv.GetStaticMethodID (class_ref, "getDeviceSdkVersion", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceSdkVersion), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getDeviceTags;
		/// <summary>
		/// "()Ljava/util/ArrayList;" returns a Java list; FromJniHandle wraps it as an
		/// IList&lt;string&gt;, and TransferLocalRef hands the local reference to that wrapper,
		/// which is why no DeleteLocalRef follows the call.
		/// </summary>
		public static unsafe IList<string> DeviceTags {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getDeviceTags' and count(parameter)=0]"
			[Register ("getDeviceTags", "()Ljava/util/ArrayList;", "GetGetDeviceTagsHandler")]
			get {
				if (id_getDeviceTags == IntPtr.Zero)
					id_getDeviceTags = JNIEnv.GetStaticMethodID (class_ref, "getDeviceTags", "()Ljava/util/ArrayList;");
				return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceTags), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getFeedbackEnableValue;
		/// <summary>
		/// Boolean result read directly from the Java method; no managed value is kept between
		/// reads.
		/// </summary>
		public static unsafe bool FeedbackEnableValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getFeedbackEnableValue' and count(parameter)=0]"
			[Register ("getFeedbackEnableValue", "()Z", "GetGetFeedbackEnableValueHandler")]
			get {
				if (id_getFeedbackEnableValue == IntPtr.Zero)
					id_getFeedbackEnableValue = JNIEnv.GetStaticMethodID (class_ref, "getFeedbackEnableValue", "()Z");
				return JNIEnv.CallStaticBooleanMethod  (class_ref, id_getFeedbackEnableValue);
			}
		}

		static IntPtr id_getHardwareType;
		/// <summary>
		/// Same string pattern as the device properties: one static call per read and GetString
		/// releasing the local reference.
		/// </summary>
		public static unsafe string HardwareType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getHardwareType' and count(parameter)=0]"
			[Register ("getHardwareType", "()Ljava/lang/String;", "GetGetHardwareTypeHandler")]
			get {
				if (id_getHardwareType == IntPtr.Zero)
					id_getHardwareType = JNIEnv.GetStaticMethodID (class_ref, "getHardwareType", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getHardwareType), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getInAppPayment;
		/// <summary>
		/// "()F" is a Java float, so the value is a single-precision float; assigning it to a
		/// double widens it without loss.
		/// </summary>
		public static unsafe float InAppPayment {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getInAppPayment' and count(parameter)=0]"
			[Register ("getInAppPayment", "()F", "GetGetInAppPaymentHandler")]
			get {
				if (id_getInAppPayment == IntPtr.Zero)
					id_getInAppPayment = JNIEnv.GetStaticMethodID (class_ref, "getInAppPayment", "()F");
				// CallStaticFloatMethod returns a primitive, so there is no reference to release.
				return JNIEnv.CallStaticFloatMethod  (class_ref, id_getInAppPayment);
			}
		}

		static IntPtr id_getInboxEnableValue;
		/// <summary>
		/// Boolean result fetched from Java on each read, like the other EnableValue properties.
		/// </summary>
		public static unsafe bool InboxEnableValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getInboxEnableValue' and count(parameter)=0]"
			[Register ("getInboxEnableValue", "()Z", "GetGetInboxEnableValueHandler")]
			get {
				if (id_getInboxEnableValue == IntPtr.Zero)
					id_getInboxEnableValue = JNIEnv.GetStaticMethodID (class_ref, "getInboxEnableValue", "()Z");
				return JNIEnv.CallStaticBooleanMethod  (class_ref, id_getInboxEnableValue);
			}
		}

		static IntPtr id_isReady;
		/// <summary>
		/// Nothing in this class checks IsReady before other calls; any readiness rule is up to the
		/// caller.
		/// </summary>
		public static unsafe bool IsReady {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='isReady' and count(parameter)=0]"
			[Register ("isReady", "()Z", "GetIsReadyHandler")]
			get {
				if (id_isReady == IntPtr.Zero)
					id_isReady = JNIEnv.GetStaticMethodID (class_ref, "isReady", "()Z");
				return JNIEnv.CallStaticBooleanMethod  (class_ref, id_isReady);
			}
		}

		static IntPtr id_getNumProductPurchased;
		/// <summary>
		/// Typed as Java.Lang.Integer rather than int because the Java method returns the boxed
		/// type "Ljava/lang/Integer;"; the number is read with IntValue(), and unlike the int
		/// properties the Java result can be null.
		/// </summary>
		public static unsafe Java.Lang.Integer NumProductPurchased {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getNumProductPurchased' and count(parameter)=0]"
			[Register ("getNumProductPurchased", "()Ljava/lang/Integer;", "GetGetNumProductPurchasedHandler")]
			get {
				if (id_getNumProductPurchased == IntPtr.Zero)
					id_getNumProductPurchased = JNIEnv.GetStaticMethodID (class_ref, "getNumProductPurchased", "()Ljava/lang/Integer;");
				// GetObject wraps the returned reference as a Java.Lang.Integer and, through
				// TransferLocalRef, takes ownership of the local reference.
				return global::Java.Lang.Object.GetObject<Java.Lang.Integer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getNumProductPurchased), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getPushEnableValue;
		/// <summary>
		/// Boolean result from the Java method, re-read on every access.
		/// </summary>
		public static unsafe bool PushEnableValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getPushEnableValue' and count(parameter)=0]"
			[Register ("getPushEnableValue", "()Z", "GetGetPushEnableValueHandler")]
			get {
				if (id_getPushEnableValue == IntPtr.Zero)
					id_getPushEnableValue = JNIEnv.GetStaticMethodID (class_ref, "getPushEnableValue", "()Z");
				return JNIEnv.CallStaticBooleanMethod  (class_ref, id_getPushEnableValue);
			}
		}

		static IntPtr id_getReadMessages;
		/// <summary>
		/// "()I" is a Java int, returned directly as a managed int.
		/// </summary>
		public static unsafe int ReadMessages {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getReadMessages' and count(parameter)=0]"
			[Register ("getReadMessages", "()I", "GetGetReadMessagesHandler")]
			get {
				if (id_getReadMessages == IntPtr.Zero)
					id_getReadMessages = JNIEnv.GetStaticMethodID (class_ref, "getReadMessages", "()I");
				return JNIEnv.CallStaticIntMethod  (class_ref, id_getReadMessages);
			}
		}

		static IntPtr id_getSoundEnableValue;
		/// <summary>
		/// Boolean result from the Java method, re-read on every access.
		/// </summary>
		public static unsafe bool SoundEnableValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getSoundEnableValue' and count(parameter)=0]"
			[Register ("getSoundEnableValue", "()Z", "GetGetSoundEnableValueHandler")]
			get {
				if (id_getSoundEnableValue == IntPtr.Zero)
					id_getSoundEnableValue = JNIEnv.GetStaticMethodID (class_ref, "getSoundEnableValue", "()Z");
				return JNIEnv.CallStaticBooleanMethod  (class_ref, id_getSoundEnableValue);
			}
		}

		static IntPtr id_getTagList;
		/// <summary>
		/// Separate Java method from DeviceTags, but the same conversion: the returned ArrayList is
		/// wrapped as IList&lt;string&gt; and owns its local reference.
		/// </summary>
		public static unsafe IList<string> TagList {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getTagList' and count(parameter)=0]"
			[Register ("getTagList", "()Ljava/util/ArrayList;", "GetGetTagListHandler")]
			get {
				if (id_getTagList == IntPtr.Zero)
					id_getTagList = JNIEnv.GetStaticMethodID (class_ref, "getTagList", "()Ljava/util/ArrayList;");
				return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_getTagList), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getUnreadMessages;
		/// <summary>
		/// Java int returned directly, paired in naming with ReadMessages; both are fetched afresh
		/// on each read.
		/// </summary>
		public static unsafe int UnreadMessages {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getUnreadMessages' and count(parameter)=0]"
			[Register ("getUnreadMessages", "()I", "GetGetUnreadMessagesHandler")]
			get {
				if (id_getUnreadMessages == IntPtr.Zero)
					id_getUnreadMessages = JNIEnv.GetStaticMethodID (class_ref, "getUnreadMessages", "()I");
				return JNIEnv.CallStaticIntMethod  (class_ref, id_getUnreadMessages);
			}
		}

		/// <summary>
		/// Takes a string and a bool and returns the Java boolean result. The string becomes a
		/// local Java reference; the bool is passed by value through JValue.
		/// </summary>
		static IntPtr id_OptOut_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='OptOut' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("OptOut", "(Ljava/lang/String;Z)Z", "")]
		public static unsafe bool OptOut (string p0, bool p1)
		{
			if (id_OptOut_Ljava_lang_String_Z == IntPtr.Zero)
				id_OptOut_Ljava_lang_String_Z = JNIEnv.GetStaticMethodID (class_ref, "OptOut", "(Ljava/lang/String;Z)Z");
			// The Java string must exist before the call and stay valid throughout it, so it is
			// created first and released only after the call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __ret = JNIEnv.CallStaticBooleanMethod (class_ref, id_OptOut_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1));
			// Releasing the local reference right away keeps repeated calls from a managed thread
			// from filling the JNI local reference table.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Three string arguments, each converted to its own local Java reference and each released
		/// after the call.
		/// </summary>
		static IntPtr id_SetQuietTime_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='SetQuietTime' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("SetQuietTime", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public static unsafe bool SetQuietTime (string p0, string p1, string p2)
		{
			if (id_SetQuietTime_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_SetQuietTime_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "SetQuietTime", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// Arguments are passed in the order of the Java signature; swapping any two strings
			// would compile but send them to the wrong Java parameters.
			bool __ret = JNIEnv.CallStaticBooleanMethod (class_ref, id_SetQuietTime_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Context and Configuration are already Java-backed objects, so JValue passes their
		/// existing handles; no local references are created here and none are deleted.
		/// </summary>
		static IntPtr id_Setup_Landroid_content_Context_Lcom_galmeria_Configuration_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='Setup' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.galmeria.Configuration']]"
		[Register ("Setup", "(Landroid/content/Context;Lcom/galmeria/Configuration;)V", "")]
		public static unsafe void Setup (global::Android.Content.Context p0, global::Com.Galmeria.Configuration p1)
		{
			if (id_Setup_Landroid_content_Context_Lcom_galmeria_Configuration_ == IntPtr.Zero)
				id_Setup_Landroid_content_Context_Lcom_galmeria_Configuration_ = JNIEnv.GetStaticMethodID (class_ref, "Setup", "(Landroid/content/Context;Lcom/galmeria/Configuration;)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_Setup_Landroid_content_Context_Lcom_galmeria_Configuration_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// A separate ID field is needed for each Setup overload because JNI identifies an overload
		/// by its full signature; sharing one field would call whichever overload was resolved
		/// first.
		/// </summary>
		static IntPtr id_Setup_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_galmeria_Configuration_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='Setup' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean'] and parameter[5][@type='com.galmeria.Configuration']]"
		[Register ("Setup", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZLcom/galmeria/Configuration;)V", "")]
		public static unsafe void Setup (string p0, string p1, string p2, bool p3, global::Com.Galmeria.Configuration p4)
		{
			if (id_Setup_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_galmeria_Configuration_ == IntPtr.Zero)
				id_Setup_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_galmeria_Configuration_ = JNIEnv.GetStaticMethodID (class_ref, "Setup", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZLcom/galmeria/Configuration;)V");
			// Only the three strings need temporary Java references; the bool is passed by value
			// and the Configuration by its own handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_Setup_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_galmeria_Configuration_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3), new JValue (p4));
			// Deletes just the references created in this method; p4 belongs to the caller and is
			// left alone.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}

		/// <summary>
		/// Extends the five-argument Setup with an observer as a sixth argument, matched by its own
		/// signature and its own cached ID.
		/// </summary>
		static IntPtr id_Setup_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_galmeria_Configuration_Lcom_galmeria_GalmeriaObserver_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='Setup' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean'] and parameter[5][@type='com.galmeria.Configuration'] and parameter[6][@type='com.galmeria.GalmeriaObserver']]"
		[Register ("Setup", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZLcom/galmeria/Configuration;Lcom/galmeria/GalmeriaObserver;)V", "")]
		public static unsafe void Setup (string p0, string p1, string p2, bool p3, global::Com.Galmeria.Configuration p4, global::Com.Galmeria.IGalmeriaObserver p5)
		{
			if (id_Setup_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_galmeria_Configuration_Lcom_galmeria_GalmeriaObserver_ == IntPtr.Zero)
				id_Setup_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_galmeria_Configuration_Lcom_galmeria_GalmeriaObserver_ = JNIEnv.GetStaticMethodID (class_ref, "Setup", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZLcom/galmeria/Configuration;Lcom/galmeria/GalmeriaObserver;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// p5 is typed as the managed interface IGalmeriaObserver but reaches Java as a
			// GalmeriaObserver. The object needs a Java peer so that it has a handle to pass.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_Setup_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZLcom_galmeria_Configuration_Lcom_galmeria_GalmeriaObserver_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3), new JValue (p4), new JValue (p5));
			// As in the other overloads, only the strings created here are released; the
			// Configuration and observer references stay owned by their managed objects.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}

		/// <summary>
		/// No arguments and no result ("()V"): the call only resolves the ID once and invokes the
		/// Java method.
		/// </summary>
		static IntPtr id_ShowFeedback;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='ShowFeedback' and count(parameter)=0]"
		[Register ("ShowFeedback", "()V", "")]
		public static unsafe void ShowFeedback ()
		{
			if (id_ShowFeedback == IntPtr.Zero)
				id_ShowFeedback = JNIEnv.GetStaticMethodID (class_ref, "ShowFeedback", "()V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_ShowFeedback);
		}

		/// <summary>
		/// Same no-argument, no-result pattern as ShowFeedback, with its own cached ID.
		/// </summary>
		static IntPtr id_ShowInbox;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='ShowInbox' and count(parameter)=0]"
		[Register ("ShowInbox", "()V", "")]
		public static unsafe void ShowInbox ()
		{
			if (id_ShowInbox == IntPtr.Zero)
				id_ShowInbox = JNIEnv.GetStaticMethodID (class_ref, "ShowInbox", "()V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_ShowInbox);
		}

		/// <summary>
		/// Takes a managed list of strings and returns the Java boolean result. The list is passed
		/// as a java.util.ArrayList to match the "(Ljava/util/ArrayList;)Z" signature.
		/// </summary>
		static IntPtr id_addTagsToDevice_Ljava_util_ArrayList_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='addTagsToDevice' and count(parameter)=1 and parameter[1][@type='java.util.ArrayList']]"
		[Register ("addTagsToDevice", "(Ljava/util/ArrayList;)Z", "")]
		public static unsafe bool AddTagsToDevice (IList<string> p0)
		{
			if (id_addTagsToDevice_Ljava_util_ArrayList_ == IntPtr.Zero)
				id_addTagsToDevice_Ljava_util_ArrayList_ = JNIEnv.GetStaticMethodID (class_ref, "addTagsToDevice", "(Ljava/util/ArrayList;)Z");
			// ToLocalJniHandle yields a local reference to a Java list for p0, which this method
			// owns and must release.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			bool __ret = JNIEnv.CallStaticBooleanMethod (class_ref, id_addTagsToDevice_Ljava_util_ArrayList_, new JValue (native_p0));
			// Released after the call, since the Java method needs the list only while it runs.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// No arguments; returns the Java boolean result directly.
		/// </summary>
		static IntPtr id_cleanAliasCache;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='cleanAliasCache' and count(parameter)=0]"
		[Register ("cleanAliasCache", "()Z", "")]
		public static unsafe bool CleanAliasCache ()
		{
			if (id_cleanAliasCache == IntPtr.Zero)
				id_cleanAliasCache = JNIEnv.GetStaticMethodID (class_ref, "cleanAliasCache", "()Z");
			return JNIEnv.CallStaticBooleanMethod  (class_ref, id_cleanAliasCache);
		}


		/// <summary>
		/// No arguments; returns the Java boolean result directly, like CleanAliasCache.
		/// </summary>
		static IntPtr id_cleanTagCache;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='cleanTagCache' and count(parameter)=0]"
		[Register ("cleanTagCache", "()Z", "")]
		public static unsafe bool CleanTagCache ()
		{
			if (id_cleanTagCache == IntPtr.Zero)
				id_cleanTagCache = JNIEnv.GetStaticMethodID (class_ref, "cleanTagCache", "()Z");
			return JNIEnv.CallStaticBooleanMethod  (class_ref, id_cleanTagCache);
		}


		/// <summary>
		/// Takes a list of strings and returns a list of strings from Java, so it handles two list
		/// references with different owners.
		/// </summary>
		static IntPtr id_getCustomFieldsValues_Ljava_util_ArrayList_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='getCustomFieldsValues' and count(parameter)=1 and parameter[1][@type='java.util.ArrayList']]"
		[Register ("getCustomFieldsValues", "(Ljava/util/ArrayList;)Ljava/util/ArrayList;", "")]
		public static unsafe IList<string> GetCustomFieldsValues (IList<string> p0)
		{
			if (id_getCustomFieldsValues_Ljava_util_ArrayList_ == IntPtr.Zero)
				id_getCustomFieldsValues_Ljava_util_ArrayList_ = JNIEnv.GetStaticMethodID (class_ref, "getCustomFieldsValues", "(Ljava/util/ArrayList;)Ljava/util/ArrayList;");
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			// The result is wrapped with TransferLocalRef, so its reference belongs to the
			// returned list; only the argument's reference is deleted below.
			IList<string> __ret = global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_getCustomFieldsValues_Ljava_util_ArrayList_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The argument list is released only after the result has been wrapped, since the Java
			// call needs it until it returns.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Float overload. C# picks the overload by static type: IncreaseInAppPayment(2.5f) binds
		/// to "(F)Z", IncreaseInAppPayment(3) converts the int to 3f and binds here too, and a
		/// double literal such as 2.5 does not compile because double has no implicit conversion to
		/// float.
		/// </summary>
		static IntPtr id_increaseInAppPayment_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='increaseInAppPayment' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("increaseInAppPayment", "(F)Z", "")]
		public static unsafe bool IncreaseInAppPayment (float p0)
		{
			if (id_increaseInAppPayment_F == IntPtr.Zero)
				id_increaseInAppPayment_F = JNIEnv.GetStaticMethodID (class_ref, "increaseInAppPayment", "(F)Z");
			return JNIEnv.CallStaticBooleanMethod  (class_ref, id_increaseInAppPayment_F, new JValue (p0));
		}

		/// <summary>
		/// String overload, chosen for any string argument, e.g. IncreaseInAppPayment("2.5") binds
		/// to "(Ljava/lang/String;)Z"; it has its own ID field because its signature differs from
		/// the float overload.
		/// </summary>
		static IntPtr id_increaseInAppPayment_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='increaseInAppPayment' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("increaseInAppPayment", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IncreaseInAppPayment (string p0)
		{
			if (id_increaseInAppPayment_Ljava_lang_String_ == IntPtr.Zero)
				id_increaseInAppPayment_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "increaseInAppPayment", "(Ljava/lang/String;)Z");
			// The string is converted to a local Java reference, passed, and then released.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_increaseInAppPayment_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Int overload: IncreaseNumProductPurchased(1) binds to "(I)Z" and passes the value by
		/// JValue.
		/// </summary>
		static IntPtr id_increaseNumProductPurchased_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='increaseNumProductPurchased' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("increaseNumProductPurchased", "(I)Z", "")]
		public static unsafe bool IncreaseNumProductPurchased (int p0)
		{
			if (id_increaseNumProductPurchased_I == IntPtr.Zero)
				id_increaseNumProductPurchased_I = JNIEnv.GetStaticMethodID (class_ref, "increaseNumProductPurchased", "(I)Z");
			return JNIEnv.CallStaticBooleanMethod  (class_ref, id_increaseNumProductPurchased_I, new JValue (p0));
		}

		/// <summary>
		/// String overload of the same Java method name, resolved through its own signature and
		/// cached ID.
		/// </summary>
		static IntPtr id_increaseNumProductPurchased_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='increaseNumProductPurchased' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("increaseNumProductPurchased", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IncreaseNumProductPurchased (string p0)
		{
			if (id_increaseNumProductPurchased_Ljava_lang_String_ == IntPtr.Zero)
				id_increaseNumProductPurchased_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "increaseNumProductPurchased", "(Ljava/lang/String;)Z");
			// Same create, call, release sequence as the other string-taking methods.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_increaseNumProductPurchased_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// No arguments and no result. Nothing in this class pairs OnStart with OnStop or checks
		/// their order.
		/// </summary>
		static IntPtr id_onStart;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='onStart' and count(parameter)=0]"
		[Register ("onStart", "()V", "")]
		public static unsafe void OnStart ()
		{
			if (id_onStart == IntPtr.Zero)
				id_onStart = JNIEnv.GetStaticMethodID (class_ref, "onStart", "()V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_onStart);
		}

		/// <summary>
		/// Mirror of OnStart: a no-argument static call with its own cached ID.
		/// </summary>
		static IntPtr id_onStop;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='onStop' and count(parameter)=0]"
		[Register ("onStop", "()V", "")]
		public static unsafe void OnStop ()
		{
			if (id_onStop == IntPtr.Zero)
				id_onStop = JNIEnv.GetStaticMethodID (class_ref, "onStop", "()V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_onStop);
		}

		/// <summary>
		/// The Bundle is passed by its existing handle through JValue; no local reference is
		/// created, so nothing is released.
		/// </summary>
		static IntPtr id_parseExtraFields_Landroid_os_Bundle_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='parseExtraFields' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("parseExtraFields", "(Landroid/os/Bundle;)V", "")]
		public static unsafe void ParseExtraFields (global::Android.OS.Bundle p0)
		{
			if (id_parseExtraFields_Landroid_os_Bundle_ == IntPtr.Zero)
				id_parseExtraFields_Landroid_os_Bundle_ = JNIEnv.GetStaticMethodID (class_ref, "parseExtraFields", "(Landroid/os/Bundle;)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_parseExtraFields_Landroid_os_Bundle_, new JValue (p0));
		}

		/// <summary>
		/// No arguments; returns the Java boolean result, and a later DeviceAlias read asks Java
		/// again.
		/// </summary>
		static IntPtr id_removeDeviceAlias;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='removeDeviceAlias' and count(parameter)=0]"
		[Register ("removeDeviceAlias", "()Z", "")]
		public static unsafe bool RemoveDeviceAlias ()
		{
			if (id_removeDeviceAlias == IntPtr.Zero)
				id_removeDeviceAlias = JNIEnv.GetStaticMethodID (class_ref, "removeDeviceAlias", "()Z");
			return JNIEnv.CallStaticBooleanMethod  (class_ref, id_removeDeviceAlias);
		}


		/// <summary>
		/// Same list handling as AddTagsToDevice: the list becomes a local Java reference that is
		/// released after the call.
		/// </summary>
		static IntPtr id_removeTagsFromDevice_Ljava_util_ArrayList_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='removeTagsFromDevice' and count(parameter)=1 and parameter[1][@type='java.util.ArrayList']]"
		[Register ("removeTagsFromDevice", "(Ljava/util/ArrayList;)Z", "")]
		public static unsafe bool RemoveTagsFromDevice (IList<string> p0)
		{
			if (id_removeTagsFromDevice_Ljava_util_ArrayList_ == IntPtr.Zero)
				id_removeTagsFromDevice_Ljava_util_ArrayList_ = JNIEnv.GetStaticMethodID (class_ref, "removeTagsFromDevice", "(Ljava/util/ArrayList;)Z");
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			bool __ret = JNIEnv.CallStaticBooleanMethod (class_ref, id_removeTagsFromDevice_Ljava_util_ArrayList_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// The second argument can be any Java.Lang.Object, so a plain managed value must first be
		/// given a Java form such as Java.Lang.Integer or Java.Lang.String; its handle is passed
		/// and it stays owned by the caller.
		/// </summary>
		static IntPtr id_setCustomField_Ljava_lang_String_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='setCustomField' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[Register ("setCustomField", "(Ljava/lang/String;Ljava/lang/Object;)Z", "")]
		public static unsafe bool SetCustomField (string p0, Java.Lang.Object p1)
		{
			if (id_setCustomField_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
				id_setCustomField_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetStaticMethodID (class_ref, "setCustomField", "(Ljava/lang/String;Ljava/lang/Object;)Z");
			// Only the key string is created here, so only that reference is deleted after the
			// call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __ret = JNIEnv.CallStaticBooleanMethod (class_ref, id_setCustomField_Ljava_lang_String_Ljava_lang_Object_, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// One string argument converted to a local Java reference and released after the call;
		/// returns the Java boolean result.
		/// </summary>
		static IntPtr id_setDeviceAlias_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='setDeviceAlias' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setDeviceAlias", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool SetDeviceAlias (string p0)
		{
			if (id_setDeviceAlias_Ljava_lang_String_ == IntPtr.Zero)
				id_setDeviceAlias_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setDeviceAlias", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __ret = JNIEnv.CallStaticBooleanMethod (class_ref, id_setDeviceAlias_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// The Java signature ends in "V", so despite the name the method returns nothing to
		/// managed code.
		/// </summary>
		static IntPtr id_shouldShowCoppaNextDay_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='shouldShowCoppaNextDay' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("shouldShowCoppaNextDay", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void ShouldShowCoppaNextDay (string p0, string p1)
		{
			if (id_shouldShowCoppaNextDay_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_shouldShowCoppaNextDay_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "shouldShowCoppaNextDay", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Both strings are created before the call and both are released after it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JNIEnv.CallStaticVoidMethod (class_ref, id_shouldShowCoppaNextDay_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Two strings in, no result; same create, call, release order as ShouldShowCoppaNextDay.
		/// </summary>
		static IntPtr id_showCoppa_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='Galmeria']/method[@name='showCoppa' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("showCoppa", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void ShowCoppa (string p0, string p1)
		{
			if (id_showCoppa_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_showCoppa_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "showCoppa", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The strings are passed in signature order; the two references are deleted afterward
			// in any order, since neither depends on the other.
			JNIEnv.CallStaticVoidMethod (class_ref, id_showCoppa_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

	}
}
