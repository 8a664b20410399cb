/*
 * Wraps a Java StatusChangeModel object so managed code can create it from an org.json JSONObject
 * and read its event and previous status id through JNI. The class reference and each method ID
 * are looked up on first use and then kept in static fields. The cb_ delegates and n_ methods
 * handle calls in the other direction, when Java calls these getters on an object backed by a
 * managed subclass.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Org.Json;

namespace Com.Galsazo.One.Reward.Models
{
    [Register("com/galsazo/one/reward/models/StatusChangeModel", DoNotGenerateAcw = true)]
    public class StatusChangeModel : Java.Lang.Object
    {
        /// <summary>
        /// Starts as IntPtr.Zero. The first read of class_ref fills it, and later FindClass calls
        /// reuse the stored reference.
        /// </summary>
        internal static IntPtr java_class_handle;

        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/galsazo/one/reward/models/StatusChangeModel", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (StatusChangeModel); }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap a Java object that already exists. The
        /// transfer argument says whether the wrapper takes over the JNI reference.
        /// </summary>
        protected StatusChangeModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_ctor_Lorg_json_JSONObject_;

        [Register (".ctor", "(Lorg/json/JSONObject;)V", "")]
        public StatusChangeModel (JSONObject p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means the Java side is already constructing this object and has
            // bound the managed peer, so no second Java instance is made.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // For a managed subclass, the Java instance is created from the subclass type, so
                // its own registered Java class is instantiated.
                if (GetType () != typeof (StatusChangeModel)) {
                    SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lorg/json/JSONObject;)V", new JValue (p0)), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "(Lorg/json/JSONObject;)V", new JValue (p0));
                    return;
                }

                if (id_ctor_Lorg_json_JSONObject_ == IntPtr.Zero)
                    id_ctor_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/json/JSONObject;)V");
                // SetHandle takes ownership of the new local reference before FinishCreateInstance
                // runs the Java constructor with p0.
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_json_JSONObject_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_json_JSONObject_, new JValue (p0));
            } finally {
            }
        }

        static Delegate cb_getEvent;

        static Delegate GetGetEventHandler ()
        {
            if (cb_getEvent == null)
                cb_getEvent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEvent);
            return cb_getEvent;
        }

        /// <summary>
        /// Java invokes this for a managed-backed object. The peer is found without taking the
        /// caller's reference, and Event is returned as a new local reference.
        /// </summary>
        static IntPtr n_GetEvent (IntPtr jnienv, IntPtr native__this)
        {
            StatusChangeModel __this = Java.Lang.Object.GetObject<StatusChangeModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Event);
        }

        static IntPtr id_getEvent;

        public virtual unsafe TransactionEventModel Event {
            [Register ("getEvent", "()Lcom/galsazo/one/reward/models/TransactionEventModel;", "GetGetEventHandler")]
            get {
                if (id_getEvent == IntPtr.Zero)
                    id_getEvent = JNIEnv.GetMethodID (class_ref, "getEvent", "()Lcom/galsazo/one/reward/models/TransactionEventModel;");
                try {
                    // For an exact StatusChangeModel, the cached ID is used in a virtual call. A
                    // subclass gets a nonvirtual call that reaches the Java getter directly
                    // instead of dispatching to an override. That branch looks up its method ID on
                    // every read.
                    if (GetType () == ThresholdType)
                        return Java.Lang.Object.GetObject<TransactionEventModel>(JNIEnv.CallObjectMethod (Handle, id_getEvent), JniHandleOwnership.TransferLocalRef);
                    else
                        return Java.Lang.Object.GetObject<TransactionEventModel>(JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getEvent", "()Lcom/galsazo/one/reward/models/TransactionEventModel;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate cb_getPreviousStatusId;

        static Delegate GetGetPreviousStatusIdHandler ()
        {
            if (cb_getPreviousStatusId == null)
                cb_getPreviousStatusId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPreviousStatusId);
            return cb_getPreviousStatusId;
        }

        static int n_GetPreviousStatusId (IntPtr jnienv, IntPtr native__this)
        {
            StatusChangeModel __this = Java.Lang.Object.GetObject<StatusChangeModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.PreviousStatusId;
        }

        static IntPtr id_getPreviousStatusId;

        public virtual unsafe int PreviousStatusId {
            [Register ("getPreviousStatusId", "()I", "GetGetPreviousStatusIdHandler")]
            get {
                if (id_getPreviousStatusId == IntPtr.Zero)
                    id_getPreviousStatusId = JNIEnv.GetMethodID (class_ref, "getPreviousStatusId", "()I");
                try {
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod (Handle, id_getPreviousStatusId);
                    else
                        return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getPreviousStatusId", "()I"));
                } finally {
                }
            }
        }

    }
}
