/*
 * Wraps the Java class com/galsazo/one/reward/models/ExchangeRateModel, which is built from a
 * JSONObject and read back as a currency string, a long expiration, a JSONObject and two
 * BonusMultiplierModel objects, one for reward credits and one for status points. It follows the
 * same binding pattern as the other classes: a cached class reference, lazily cached method IDs,
 * and a check of GetType() against ThresholdType that chooses between a virtual and a nonvirtual
 * JNI call. Each getter has a cached delegate and an n_ callback that convert the managed value
 * back into a JNI value when Java calls it. Through its two BonusMultiplierModel getters, this
 * model leads to the multiplier and price-point list of each kind.
 */
using System;
using Android.Runtime;
using Com.Galsazo.One.Reward.Models;
using Org.Json;

namespace Com.Galsazo.One.Reward.Models
{

    /// <summary>
    /// Binds to the existing Java class; no Java callable wrapper is generated for this managed
    /// type.
    /// </summary>
    [global::Android.Runtime.Register ("com/galsazo/one/reward/models/ExchangeRateModel", DoNotGenerateAcw=true)]
    public class ExchangeRateModel : global::Java.Lang.Object {

        /// <summary>
        /// Class-reference cache for ExchangeRateModel, filled on first access and shared by all of
        /// its method-ID lookups.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/galsazo/one/reward/models/ExchangeRateModel", ref java_class_handle);
            }
        }

        /// <summary>
        /// Used by the getters to decide whether this instance is exactly ExchangeRateModel or a
        /// managed subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (ExchangeRateModel); }
        }

        /// <summary>
        /// Runtime entry point for wrapping an ExchangeRateModel that was created on the Java side.
        /// </summary>
        protected ExchangeRateModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static IntPtr id_ctor_Lorg_json_JSONObject_;

        [global::Android.Runtime.Register (".ctor", "(Lorg/json/JSONObject;)V", "")]
        public ExchangeRateModel (global::Org.Json.JSONObject p0)
            : base ((IntPtr) 0, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means the Java object already exists and is bound to this peer, so
            // no new one is created.
            if (Handle != IntPtr.Zero)
                return;

            // A subclass is constructed from its own Java type so that the Java object can call
            // its managed overrides.
            if (GetType () != typeof (ExchangeRateModel)) {
                SetHandle (
                    global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lorg/json/JSONObject;)V", new JValue (p0)),
                    JniHandleOwnership.TransferLocalRef);
                // FinishCreateInstance runs the Java constructor with p0 only after SetHandle has
                // bound the allocated object to this wrapper.
                global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lorg/json/JSONObject;)V", new JValue (p0));
                return;
            }

            // The constructor ID is resolved once here and reused by every later direct
            // construction.
            if (id_ctor_Lorg_json_JSONObject_ == IntPtr.Zero)
                id_ctor_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/json/JSONObject;)V");
            SetHandle (
                    global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_json_JSONObject_, new JValue (p0)),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_json_JSONObject_, new JValue (p0));
        }


        /// <summary>
        /// Delegate cache for the currency callback, built on first request by the handler named in
        /// the Register attribute.
        /// </summary>
        static Delegate cb_getCurrency;
#pragma warning disable 169
        static Delegate GetGetCurrencyHandler ()
        {
            if (cb_getCurrency == null)
                cb_getCurrency = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrency);
            return cb_getCurrency;
        }

        /// <summary>
        /// Wraps native__this without taking over Java's reference, then reads the virtual Currency
        /// property.
        /// </summary>
        static IntPtr n_GetCurrency (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galsazo.One.Reward.Models.ExchangeRateModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.ExchangeRateModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString creates a Java string from the managed value for the JNI caller.
            return JNIEnv.NewString (__this.Currency);
        }
#pragma warning restore 169

        static IntPtr id_getCurrency;
        public virtual unsafe string Currency {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='ExchangeRateModel']/method[@name='getCurrency' and count(parameter)=0]"
            [Register ("getCurrency", "()Ljava/lang/String;", "GetGetCurrencyHandler")]
            get {
                // The signature ()Ljava/lang/String; means no arguments and a string result.
                if (id_getCurrency == IntPtr.Zero)
                    id_getCurrency = JNIEnv.GetMethodID (class_ref, "getCurrency", "()Ljava/lang/String;");
                // GetString turns the returned Java string into a managed string and takes over
                // the local reference.
                if (GetType () == ThresholdType)
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCurrency), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCurrency", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Callback cache for the expiration getter, which is the only member here with a long
        /// result.
        /// </summary>
        static Delegate cb_getExpiration;
#pragma warning disable 169
        static Delegate GetGetExpirationHandler ()
        {
            if (cb_getExpiration == null)
                cb_getExpiration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetExpiration);
            return cb_getExpiration;
        }

        /// <summary>
        /// Passes the 64-bit value from the virtual Expiration property back to Java unchanged.
        /// </summary>
        static long n_GetExpiration (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galsazo.One.Reward.Models.ExchangeRateModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.ExchangeRateModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Expiration;
        }
#pragma warning restore 169

        static IntPtr id_getExpiration;
        public virtual unsafe long Expiration {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='ExchangeRateModel']/method[@name='getExpiration' and count(parameter)=0]"
            [Register ("getExpiration", "()J", "GetGetExpirationHandler")]
            get {
                // The signature ()J means a Java long, which maps to the C# long returned here
                // without conversion.
                if (id_getExpiration == IntPtr.Zero)
                    id_getExpiration = JNIEnv.GetMethodID (class_ref, "getExpiration", "()J");
                // Exact instances call virtually; subclasses call the Java implementation on
                // ThresholdClass so that a base call from their override does not recurse.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallLongMethod (Handle, id_getExpiration);
                else
                    return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getExpiration", "()J"));
            }
        }

        /// <summary>
        /// Callback cache for Obj, separate from the cb_getObj of the same name in
        /// BonusMultiplierModel because each class keeps its own statics.
        /// </summary>
        static Delegate cb_getObj;
#pragma warning disable 169
        static Delegate GetGetObjHandler ()
        {
            if (cb_getObj == null)
                cb_getObj = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetObj);
            return cb_getObj;
        }

        /// <summary>
        /// ToLocalJniHandle returns a new local reference to the managed property's JSONObject for
        /// the Java caller.
        /// </summary>
        static IntPtr n_GetObj (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galsazo.One.Reward.Models.ExchangeRateModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.ExchangeRateModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Obj);
        }
#pragma warning restore 169

        static IntPtr id_getObj;
        public virtual unsafe global::Org.Json.JSONObject Obj {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='ExchangeRateModel']/method[@name='getObj' and count(parameter)=0]"
            [Register ("getObj", "()Lorg/json/JSONObject;", "GetGetObjHandler")]
            get {
                // The getObj ID belongs to ExchangeRateModel's class and is not shared with
                // BonusMultiplierModel's method of the same name.
                if (id_getObj == IntPtr.Zero)
                    id_getObj = JNIEnv.GetMethodID (class_ref, "getObj", "()Lorg/json/JSONObject;");
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallObjectMethod (Handle, id_getObj), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getObj", "()Lorg/json/JSONObject;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Callback cache for the reward-credit sub-model getter.
        /// </summary>
        static Delegate cb_getRewardCredits;
#pragma warning disable 169
        static Delegate GetGetRewardCreditsHandler ()
        {
            if (cb_getRewardCredits == null)
                cb_getRewardCredits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRewardCredits);
            return cb_getRewardCredits;
        }

        /// <summary>
        /// Hands Java a new local reference to the BonusMultiplierModel from the virtual
        /// RewardCredits property.
        /// </summary>
        static IntPtr n_GetRewardCredits (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galsazo.One.Reward.Models.ExchangeRateModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.ExchangeRateModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.RewardCredits);
        }
#pragma warning restore 169

        static IntPtr id_getRewardCredits;
        public virtual unsafe global::Com.Galsazo.One.Reward.Models.BonusMultiplierModel RewardCredits {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='ExchangeRateModel']/method[@name='getRewardCredits' and count(parameter)=0]"
            [Register ("getRewardCredits", "()Lcom/galsazo/one/reward/models/BonusMultiplierModel;", "GetGetRewardCreditsHandler")]
            get {
                // The signature names BonusMultiplierModel in full, so it must match the Java
                // return type exactly for the lookup to succeed.
                if (id_getRewardCredits == IntPtr.Zero)
                    id_getRewardCredits = JNIEnv.GetMethodID (class_ref, "getRewardCredits", "()Lcom/galsazo/one/reward/models/BonusMultiplierModel;");
                // GetObject wraps the returned reference as a BonusMultiplierModel, which reaches
                // that class through its protected IntPtr constructor, and takes over the local
                // reference.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.BonusMultiplierModel> (JNIEnv.CallObjectMethod (Handle, id_getRewardCredits), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.BonusMultiplierModel> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRewardCredits", "()Lcom/galsazo/one/reward/models/BonusMultiplierModel;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Callback cache for the status-point sub-model getter, with the same shape as the
        /// RewardCredits one.
        /// </summary>
        static Delegate cb_getStatusPoints;
#pragma warning disable 169
        static Delegate GetGetStatusPointsHandler ()
        {
            if (cb_getStatusPoints == null)
                cb_getStatusPoints = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStatusPoints);
            return cb_getStatusPoints;
        }

        static IntPtr n_GetStatusPoints (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galsazo.One.Reward.Models.ExchangeRateModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.ExchangeRateModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns a new local reference to the BonusMultiplierModel from the virtual
            // StatusPoints property.
            return JNIEnv.ToLocalJniHandle (__this.StatusPoints);
        }
#pragma warning restore 169

        static IntPtr id_getStatusPoints;
        public virtual unsafe global::Com.Galsazo.One.Reward.Models.BonusMultiplierModel StatusPoints {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='ExchangeRateModel']/method[@name='getStatusPoints' and count(parameter)=0]"
            [Register ("getStatusPoints", "()Lcom/galsazo/one/reward/models/BonusMultiplierModel;", "GetGetStatusPointsHandler")]
            get {
                // Same signature as getRewardCredits; only the Java method name differs.
                if (id_getStatusPoints == IntPtr.Zero)
                    id_getStatusPoints = JNIEnv.GetMethodID (class_ref, "getStatusPoints", "()Lcom/galsazo/one/reward/models/BonusMultiplierModel;");
                // The same dispatch split applies; the returned object is wrapped as a
                // BonusMultiplierModel, and the nonvirtual branch resolves its method ID on every
                // call.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.BonusMultiplierModel> (JNIEnv.CallObjectMethod (Handle, id_getStatusPoints), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.BonusMultiplierModel> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStatusPoints", "()Lcom/galsazo/one/reward/models/BonusMultiplierModel;")), JniHandleOwnership.TransferLocalRef);
            }
        }

    }
}
