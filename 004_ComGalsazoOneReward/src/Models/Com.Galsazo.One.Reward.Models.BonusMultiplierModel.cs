/*
 * Wraps the Java class com/galsazo/one/reward/models/BonusMultiplierModel, which is built from an
 * org.json JSONObject and exposes a float multiplier, a JSONObject and a list of PricePointModel.
 * The constructor and getters use the same lazy method-ID caching and virtual-or-nonvirtual
 * dispatch as ExchangeRate. Each getter is paired with a cached delegate and an n_ callback that
 * carry Java calls into the managed properties. Objects returned from Java arrive as local
 * references, and ownership of each passes to the managed wrapper built around it.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Galsazo.One.Reward.Models;
using Org.Json;

namespace Com.Galsazo.One.Reward.Models
{
    /// <summary>
    /// DoNotGenerateAcw=true means no Java callable wrapper is generated for this type; it binds to
    /// the Java class named here.
    /// </summary>
    [global::Android.Runtime.Register ("com/galsazo/one/reward/models/BonusMultiplierModel", DoNotGenerateAcw=true)]
    public class BonusMultiplierModel : global::Java.Lang.Object
    {
        /// <summary>
        /// Class-reference cache for this class's own Java name; the constructor and every getter
        /// below resolve their method IDs against it.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/galsazo/one/reward/models/BonusMultiplierModel", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (BonusMultiplierModel); }
        }

        /// <summary>
        /// Runtime entry point for wrapping an existing Java BonusMultiplierModel, for example one
        /// returned by ExchangeRateModel's getters.
        /// </summary>
        protected BonusMultiplierModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static IntPtr id_ctor_Lorg_json_JSONObject_;

        [global::Android.Runtime.Register (".ctor", "(Lorg/json/JSONObject;)V", "")]
        public BonusMultiplierModel (global::Org.Json.JSONObject p0)
            : base ((IntPtr) 0, JniHandleOwnership.DoNotTransfer)
        {
            // Skip creation when the Java object already exists and is bound to this peer.
            if (Handle != IntPtr.Zero)
                return;

            // A managed subclass is created from its own Java type so that Java can call back into
            // its overrides.
            if (GetType () != typeof (BonusMultiplierModel)) {
                SetHandle (
                    global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lorg/json/JSONObject;)V", new JValue (p0)),
                    JniHandleOwnership.TransferLocalRef);
                global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lorg/json/JSONObject;)V", new JValue (p0));
                return;
            }

            // The (Lorg/json/JSONObject;)V constructor ID is cached on first use; p0 is passed
            // through to Java as a single object argument.
            if (id_ctor_Lorg_json_JSONObject_ == IntPtr.Zero)
                id_ctor_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/json/JSONObject;)V");
            SetHandle (
                    global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_json_JSONObject_, new JValue (p0)),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_json_JSONObject_, new JValue (p0));
        }


        /// <summary>
        /// Cached callback delegate; the handler that builds it is named in the Register attribute
        /// on BonusMultiplier.
        /// </summary>
        static Delegate cb_getBonusMultiplier;
#pragma warning disable 169
        static Delegate GetGetBonusMultiplierHandler ()
        {
            if (cb_getBonusMultiplier == null)
                cb_getBonusMultiplier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetBonusMultiplier);
            return cb_getBonusMultiplier;
        }

        /// <summary>
        /// Returns the value of the virtual property, so a managed override of BonusMultiplier is
        /// what Java sees.
        /// </summary>
        static float n_GetBonusMultiplier (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galsazo.One.Reward.Models.BonusMultiplierModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.BonusMultiplierModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.BonusMultiplier;
        }
#pragma warning restore 169

        static IntPtr id_getBonusMultiplier;
        public virtual unsafe float BonusMultiplier {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='BonusMultiplierModel']/method[@name='getBonusMultiplier' and count(parameter)=0]"
            [Register ("getBonusMultiplier", "()F", "GetGetBonusMultiplierHandler")]
            get {
                // The signature ()F means no arguments and a float result.
                if (id_getBonusMultiplier == IntPtr.Zero)
                    id_getBonusMultiplier = JNIEnv.GetMethodID (class_ref, "getBonusMultiplier", "()F");
                // Exact instances dispatch virtually; a subclass calls the Java implementation
                // directly so that its base call does not recurse.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallFloatMethod (Handle, id_getBonusMultiplier);
                else
                    return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBonusMultiplier", "()F"));
            }
        }

        static Delegate cb_getObj;
#pragma warning disable 169
        static Delegate GetGetObjHandler ()
        {
            if (cb_getObj == null)
                cb_getObj = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetObj);
            return cb_getObj;
        }

        /// <summary>
        /// ToLocalJniHandle gives the Java caller a new local reference to the JSONObject behind
        /// Obj.
        /// </summary>
        static IntPtr n_GetObj (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galsazo.One.Reward.Models.BonusMultiplierModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.BonusMultiplierModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Obj);
        }
#pragma warning restore 169

        static IntPtr id_getObj;
        public virtual unsafe global::Org.Json.JSONObject Obj {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='BonusMultiplierModel']/method[@name='getObj' and count(parameter)=0]"
            [Register ("getObj", "()Lorg/json/JSONObject;", "GetGetObjHandler")]
            get {
                if (id_getObj == IntPtr.Zero)
                    id_getObj = JNIEnv.GetMethodID (class_ref, "getObj", "()Lorg/json/JSONObject;");
                // TransferLocalRef lets the JSONObject wrapper take over the local reference that
                // the call returns.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallObjectMethod (Handle, id_getObj), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getObj", "()Lorg/json/JSONObject;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getRates;
#pragma warning disable 169
        static Delegate GetGetRatesHandler ()
        {
            if (cb_getRates == null)
                cb_getRates = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRates);
            return cb_getRates;
        }

        /// <summary>
        /// JavaList.ToLocalJniHandle turns the managed IList into a Java list reference for the
        /// Java caller.
        /// </summary>
        static IntPtr n_GetRates (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galsazo.One.Reward.Models.BonusMultiplierModel __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Models.BonusMultiplierModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaList<global::Com.Galsazo.One.Reward.Models.PricePointModel>.ToLocalJniHandle (__this.Rates);
        }
#pragma warning restore 169

        static IntPtr id_getRates;
        public virtual unsafe IList<global::Com.Galsazo.One.Reward.Models.PricePointModel> Rates {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.models']/class[@name='BonusMultiplierModel']/method[@name='getRates' and count(parameter)=0]"
            [Register ("getRates", "()Ljava/util/ArrayList;", "GetGetRatesHandler")]
            get {
                // The Java getter is declared to return java.util.ArrayList, and this signature
                // string must match that exact type or the lookup fails.
                if (id_getRates == IntPtr.Zero)
                    id_getRates = JNIEnv.GetMethodID (class_ref, "getRates", "()Ljava/util/ArrayList;");
                // FromJniHandle wraps the returned ArrayList as an IList of PricePointModel and
                // takes over the local reference; the nonvirtual branch looks up the method ID on
                // each call.
                if (GetType () == ThresholdType)
                    return JavaList<global::Com.Galsazo.One.Reward.Models.PricePointModel>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getRates), JniHandleOwnership.TransferLocalRef);
                else
                    return JavaList<global::Com.Galsazo.One.Reward.Models.PricePointModel>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRates", "()Ljava/util/ArrayList;")), JniHandleOwnership.TransferLocalRef);
            }
        }

    }
}
