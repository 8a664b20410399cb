/*
 * Wraps the Java class com/galsazo/one/reward/models/OneRewardConfigModel so managed code can
 * build one from an org.json JSONObject and read its settings through JNI. Every read-only
 * property resolves its Java getter's method ID once into a static field, then calls the getter.
 * The call is virtual when the managed type is exactly this class and non-virtual against
 * ThresholdClass when it is a subclass. Each property also has a static n_ callback and a handler
 * factory, named in its Register attribute, through which Java calls reach a managed subclass's
 * override. All these caches share the one class reference held by class_ref.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Galsazo.One.Reward.Models
{
	/// <summary>
	/// DoNotGenerateAcw = true binds this type to the existing Java class of that name, and no
	/// Android callable wrapper class is emitted for it.
	/// </summary>
	[Register ("com/galsazo/one/reward/models/OneRewardConfigModel", DoNotGenerateAcw = true)]
	public class OneRewardConfigModel : global::Java.Lang.Object
	{
		/// <summary>
		/// Cached reference to the Java class; it stays IntPtr.Zero until class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass takes java_class_handle by ref, so the class is looked up only while the
		/// handle is zero and the stored reference is returned afterwards; every constructor and
		/// getter path goes through here.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/galsazo/one/reward/models/OneRewardConfigModel", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class that non-virtual getter calls are bound to when the instance is a managed
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Every getter compares GetType() with this; equality means the instance is exactly this
		/// class, so a plain virtual Java call cannot land in a managed override.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (OneRewardConfigModel); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer tells the
		/// wrapper whether it takes over the passed reference or must leave it to the caller.
		/// </summary>
		protected OneRewardConfigModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Constructor method ID, resolved on the first direct construction of this exact type and
		/// reused after that.
		/// </summary>
		static IntPtr id_ctor_Lorg_json_JSONObject_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='OneRewardConfigModel']/constructor[@name='OneRewardConfigModel' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register (".ctor", "(Lorg/json/JSONObject;)V", "")]
		public unsafe OneRewardConfigModel (global::Org.Json.JSONObject p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already attached, for example when the Java
			// side created the object and is activating its managed wrapper, so a second Java
			// object must not be made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One-slot argument array on the stack; the JValue holds p0's Java handle for the
				// duration of the constructor call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// For a managed subclass the Java object must be an instance of the subclass's own
				// Java type, so creation goes through GetType() and the signature string, because
				// the cached ID belongs to this class only.
				if (GetType () != typeof (OneRewardConfigModel)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Lorg/json/JSONObject;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// StartCreateInstance only allocates the Java object, and the constructor runs
					// here. Setting Handle in between registers the managed peer first, so
					// callbacks made by the Java constructor find this wrapper.
					JNIEnv.FinishCreateInstance (Handle, "(Lorg/json/JSONObject;)V", __args);
					return;
				}

				// Exact-type path: allocate an instance of this class itself and reuse the cached
				// constructor ID.
				if (id_ctor_Lorg_json_JSONObject_ == IntPtr.Zero)
					id_ctor_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/json/JSONObject;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_json_JSONObject_, __args),
						JniHandleOwnership.TransferLocalRef);
				// TransferLocalRef in the SetHandle call above hands the local reference to the
				// wrapper, which then holds its own handle for the object's lifetime.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_json_JSONObject_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Holds the marshalling delegate for getCdnWebsiteUrl so it is created only once.
		/// </summary>
		static Delegate cb_getCdnWebsiteUrl;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on CdnWebsiteUrl names this method. The runtime calls it when it
		/// binds the Java getter to a managed subclass that overrides the property.
		/// </summary>
		static Delegate GetGetCdnWebsiteUrlHandler ()
		{
			if (cb_getCdnWebsiteUrl == null)
				cb_getCdnWebsiteUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCdnWebsiteUrl);
			return cb_getCdnWebsiteUrl;
		}

		/// <summary>
		/// Java-to-managed entry point. native__this is borrowed from the caller, hence
		/// DoNotTransfer. The managed string (which may come from an override) is converted into a
		/// new Java string reference returned to Java.
		/// </summary>
		static IntPtr n_GetCdnWebsiteUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.CdnWebsiteUrl);
		}
#pragma warning restore 0169

		static IntPtr id_getCdnWebsiteUrl;
		/// <summary>
		/// Example: a subclass override that reads base.CdnWebsiteUrl finds GetType() different
		/// from ThresholdType and takes the non-virtual path. That path runs the Java
		/// implementation of this class instead of dispatching back into the override, which would
		/// call itself again. That path looks up its method ID on every call rather than caching
		/// it.
		/// </summary>
		public virtual unsafe string CdnWebsiteUrl {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='OneRewardConfigModel']/method[@name='getCdnWebsiteUrl' and count(parameter)=0]"
			[Register ("getCdnWebsiteUrl", "()Ljava/lang/String;", "GetGetCdnWebsiteUrlHandler")]
			get {
				if (id_getCdnWebsiteUrl == IntPtr.Zero)
					id_getCdnWebsiteUrl = JNIEnv.GetMethodID (class_ref, "getCdnWebsiteUrl", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCdnWebsiteUrl), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCdnWebsiteUrl", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getDwUrl callback, filled on the first request for the handler.
		/// </summary>
		static Delegate cb_getDwUrl;
#pragma warning disable 0169
		static Delegate GetGetDwUrlHandler ()
		{
			if (cb_getDwUrl == null)
				cb_getDwUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDwUrl);
			return cb_getDwUrl;
		}

		/// <summary>
		/// Lets a Java caller of getDwUrl receive the managed DwUrl value, which an override may
		/// supply, as a new Java string reference.
		/// </summary>
		static IntPtr n_GetDwUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DwUrl);
		}
#pragma warning restore 0169

		static IntPtr id_getDwUrl;
		/// <summary>
		/// Same dispatch as CdnWebsiteUrl: the getDwUrl method ID is resolved once and reused, and
		/// the string result's local reference is released after copying.
		/// </summary>
		public virtual unsafe string DwUrl {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='OneRewardConfigModel']/method[@name='getDwUrl' and count(parameter)=0]"
			[Register ("getDwUrl", "()Ljava/lang/String;", "GetGetDwUrlHandler")]
			get {
				if (id_getDwUrl == IntPtr.Zero)
					id_getDwUrl = JNIEnv.GetMethodID (class_ref, "getDwUrl", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDwUrl), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDwUrl", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getNewUserStatusPoints callback.
		/// </summary>
		static Delegate cb_getNewUserStatusPoints;
#pragma warning disable 0169
		static Delegate GetGetNewUserStatusPointsHandler ()
		{
			if (cb_getNewUserStatusPoints == null)
				cb_getNewUserStatusPoints = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNewUserStatusPoints);
			return cb_getNewUserStatusPoints;
		}

		/// <summary>
		/// Returns the managed int straight to Java; a primitive needs no reference conversion.
		/// </summary>
		static int n_GetNewUserStatusPoints (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NewUserStatusPoints;
		}
#pragma warning restore 0169

		static IntPtr id_getNewUserStatusPoints;
		/// <summary>
		/// The Java method returns a primitive int, so CallIntMethod yields the value directly and
		/// there is no local reference to release, unlike the string and object getters.
		/// </summary>
		public virtual unsafe int NewUserStatusPoints {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='OneRewardConfigModel']/method[@name='getNewUserStatusPoints' and count(parameter)=0]"
			[Register ("getNewUserStatusPoints", "()I", "GetGetNewUserStatusPointsHandler")]
			get {
				if (id_getNewUserStatusPoints == IntPtr.Zero)
					id_getNewUserStatusPoints = JNIEnv.GetMethodID (class_ref, "getNewUserStatusPoints", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getNewUserStatusPoints);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNewUserStatusPoints", "()I"));
			}
		}

		/// <summary>
		/// Delegate cache for the getObj callback.
		/// </summary>
		static Delegate cb_getObj;
#pragma warning disable 0169
		static Delegate GetGetObjHandler ()
		{
			if (cb_getObj == null)
				cb_getObj = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetObj);
			return cb_getObj;
		}

		/// <summary>
		/// ToLocalJniHandle gives Java a local reference to the JSONObject behind the managed
		/// wrapper.
		/// </summary>
		static IntPtr n_GetObj (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Obj);
		}
#pragma warning restore 0169

		static IntPtr id_getObj;
		/// <summary>
		/// GetObject with TransferLocalRef wraps the returned Java JSONObject in a managed peer or
		/// reuses the one already registered, and takes over the local reference either way.
		/// </summary>
		public virtual unsafe global::Org.Json.JSONObject Obj {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='OneRewardConfigModel']/method[@name='getObj' and count(parameter)=0]"
			[Register ("getObj", "()Lorg/json/JSONObject;", "GetGetObjHandler")]
			get {
				if (id_getObj == IntPtr.Zero)
					id_getObj = JNIEnv.GetMethodID (class_ref, "getObj", "()Lorg/json/JSONObject;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getObj), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getObj", "()Lorg/json/JSONObject;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getRetryBackoff callback.
		/// </summary>
		static Delegate cb_getRetryBackoff;
#pragma warning disable 0169
		static Delegate GetGetRetryBackoffHandler ()
		{
			if (cb_getRetryBackoff == null)
				cb_getRetryBackoff = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRetryBackoff);
			return cb_getRetryBackoff;
		}

		/// <summary>
		/// Java-side entry for getRetryBackoff; the int from the managed property, or a subclass
		/// override, is returned to Java as is.
		/// </summary>
		static int n_GetRetryBackoff (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RetryBackoff;
		}
#pragma warning restore 0169

		static IntPtr id_getRetryBackoff;
		/// <summary>
		/// Int getter with the same exact-type versus subclass split; the value comes back
		/// unchanged from Java without any unit conversion in this code.
		/// </summary>
		public virtual unsafe int RetryBackoff {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='OneRewardConfigModel']/method[@name='getRetryBackoff' and count(parameter)=0]"
			[Register ("getRetryBackoff", "()I", "GetGetRetryBackoffHandler")]
			get {
				if (id_getRetryBackoff == IntPtr.Zero)
					id_getRetryBackoff = JNIEnv.GetMethodID (class_ref, "getRetryBackoff", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getRetryBackoff);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRetryBackoff", "()I"));
			}
		}

		/// <summary>
		/// Delegate cache for the getRewardCreditsCap callback.
		/// </summary>
		static Delegate cb_getRewardCreditsCap;
#pragma warning disable 0169
		static Delegate GetGetRewardCreditsCapHandler ()
		{
			if (cb_getRewardCreditsCap == null)
				cb_getRewardCreditsCap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRewardCreditsCap);
			return cb_getRewardCreditsCap;
		}

		/// <summary>
		/// Forwards a Java call of getRewardCreditsCap to the managed property so that an override
		/// supplies the value.
		/// </summary>
		static int n_GetRewardCreditsCap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RewardCreditsCap;
		}
#pragma warning restore 0169

		static IntPtr id_getRewardCreditsCap;
		/// <summary>
		/// Reads the Java int through the cached method ID when the type is exact, and
		/// non-virtually through ThresholdClass otherwise.
		/// </summary>
		public virtual unsafe int RewardCreditsCap {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='OneRewardConfigModel']/method[@name='getRewardCreditsCap' and count(parameter)=0]"
			[Register ("getRewardCreditsCap", "()I", "GetGetRewardCreditsCapHandler")]
			get {
				if (id_getRewardCreditsCap == IntPtr.Zero)
					id_getRewardCreditsCap = JNIEnv.GetMethodID (class_ref, "getRewardCreditsCap", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getRewardCreditsCap);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRewardCreditsCap", "()I"));
			}
		}

		/// <summary>
		/// Delegate cache for the getStatusChangeRetryCount callback.
		/// </summary>
		static Delegate cb_getStatusChangeRetryCount;
#pragma warning disable 0169
		static Delegate GetGetStatusChangeRetryCountHandler ()
		{
			if (cb_getStatusChangeRetryCount == null)
				cb_getStatusChangeRetryCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStatusChangeRetryCount);
			return cb_getStatusChangeRetryCount;
		}

		/// <summary>
		/// Java-to-managed bridge for getStatusChangeRetryCount; the int needs no conversion.
		/// </summary>
		static int n_GetStatusChangeRetryCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StatusChangeRetryCount;
		}
#pragma warning restore 0169

		static IntPtr id_getStatusChangeRetryCount;
		/// <summary>
		/// Int getter; as with every getter here, the exact-type branch reuses the static method ID
		/// and the subclass branch resolves it against ThresholdClass on each call.
		/// </summary>
		public virtual unsafe int StatusChangeRetryCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='OneRewardConfigModel']/method[@name='getStatusChangeRetryCount' and count(parameter)=0]"
			[Register ("getStatusChangeRetryCount", "()I", "GetGetStatusChangeRetryCountHandler")]
			get {
				if (id_getStatusChangeRetryCount == IntPtr.Zero)
					id_getStatusChangeRetryCount = JNIEnv.GetMethodID (class_ref, "getStatusChangeRetryCount", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getStatusChangeRetryCount);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStatusChangeRetryCount", "()I"));
			}
		}

		/// <summary>
		/// Delegate cache for the getStatuses callback.
		/// </summary>
		static Delegate cb_getStatuses;
#pragma warning disable 0169
		static Delegate GetGetStatusesHandler ()
		{
			if (cb_getStatuses == null)
				cb_getStatuses = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStatuses);
			return cb_getStatuses;
		}

		/// <summary>
		/// Turns the managed list of StatusBracketModel into a local Java list reference, so a Java
		/// caller receives a list whatever IList an override returns.
		/// </summary>
		static IntPtr n_GetStatuses (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Com.Galsazo.One.Reward.Models.StatusBracketModel>.ToLocalJniHandle (__this.Statuses);
		}
#pragma warning restore 0169

		static IntPtr id_getStatuses;
		/// <summary>
		/// The Java signature returns java.util.ArrayList. FromJniHandle wraps that result as a
		/// JavaList of StatusBracketModel and takes over the local reference; elements are
		/// converted to managed wrappers as they are read from the list.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Galsazo.One.Reward.Models.StatusBracketModel> Statuses {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='OneRewardConfigModel']/method[@name='getStatuses' and count(parameter)=0]"
			[Register ("getStatuses", "()Ljava/util/ArrayList;", "GetGetStatusesHandler")]
			get {
				if (id_getStatuses == IntPtr.Zero)
					id_getStatuses = JNIEnv.GetMethodID (class_ref, "getStatuses", "()Ljava/util/ArrayList;");
				if (GetType () == ThresholdType)
					return JavaList<global::Com.Galsazo.One.Reward.Models.StatusBracketModel>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getStatuses), JniHandleOwnership.TransferLocalRef);
				else
					return JavaList<global::Com.Galsazo.One.Reward.Models.StatusBracketModel>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStatuses", "()Ljava/util/ArrayList;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getTrApiKey callback.
		/// </summary>
		static Delegate cb_getTrApiKey;
#pragma warning disable 0169
		static Delegate GetGetTrApiKeyHandler ()
		{
			if (cb_getTrApiKey == null)
				cb_getTrApiKey = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrApiKey);
			return cb_getTrApiKey;
		}

		/// <summary>
		/// Returns the managed TrApiKey string to Java as a new Java string reference.
		/// </summary>
		static IntPtr n_GetTrApiKey (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.TrApiKey);
		}
#pragma warning restore 0169

		static IntPtr id_getTrApiKey;
		/// <summary>
		/// String getter following the same pattern; the value is read from the Java object on each
		/// access and is not cached on the managed side.
		/// </summary>
		public virtual unsafe string TrApiKey {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='OneRewardConfigModel']/method[@name='getTrApiKey' and count(parameter)=0]"
			[Register ("getTrApiKey", "()Ljava/lang/String;", "GetGetTrApiKeyHandler")]
			get {
				if (id_getTrApiKey == IntPtr.Zero)
					id_getTrApiKey = JNIEnv.GetMethodID (class_ref, "getTrApiKey", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTrApiKey), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrApiKey", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getTrUrl callback.
		/// </summary>
		static Delegate cb_getTrUrl;
#pragma warning disable 0169
		static Delegate GetGetTrUrlHandler ()
		{
			if (cb_getTrUrl == null)
				cb_getTrUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrUrl);
			return cb_getTrUrl;
		}

		/// <summary>
		/// Java-to-managed bridge for getTrUrl, converting the managed string into a Java string
		/// reference.
		/// </summary>
		static IntPtr n_GetTrUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.TrUrl);
		}
#pragma warning restore 0169

		static IntPtr id_getTrUrl;
		/// <summary>
		/// Fetches getTrUrl's result as a managed string; the static method ID is shared by every
		/// instance of this exact type.
		/// </summary>
		public virtual unsafe string TrUrl {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='OneRewardConfigModel']/method[@name='getTrUrl' and count(parameter)=0]"
			[Register ("getTrUrl", "()Ljava/lang/String;", "GetGetTrUrlHandler")]
			get {
				if (id_getTrUrl == IntPtr.Zero)
					id_getTrUrl = JNIEnv.GetMethodID (class_ref, "getTrUrl", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTrUrl), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrUrl", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getTrVersion callback.
		/// </summary>
		static Delegate cb_getTrVersion;
#pragma warning disable 0169
		static Delegate GetGetTrVersionHandler ()
		{
			if (cb_getTrVersion == null)
				cb_getTrVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrVersion);
			return cb_getTrVersion;
		}

		/// <summary>
		/// Java-side entry for getTrVersion, returning the managed value as a new Java string
		/// reference.
		/// </summary>
		static IntPtr n_GetTrVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.OneRewardConfigModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.TrVersion);
		}
#pragma warning restore 0169

		static IntPtr id_getTrVersion;
		/// <summary>
		/// Last string getter: a virtual call for the exact type, a non-virtual call through
		/// ThresholdClass for subclasses, then GetString copies the value and releases the local
		/// reference.
		/// </summary>
		public virtual unsafe string TrVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='OneRewardConfigModel']/method[@name='getTrVersion' and count(parameter)=0]"
			[Register ("getTrVersion", "()Ljava/lang/String;", "GetGetTrVersionHandler")]
			get {
				if (id_getTrVersion == IntPtr.Zero)
					id_getTrVersion = JNIEnv.GetMethodID (class_ref, "getTrVersion", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTrVersion), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTrVersion", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
