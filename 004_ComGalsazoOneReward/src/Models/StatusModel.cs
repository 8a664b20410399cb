/*
 * Exposes a Java StatusModel, built from an org.json JSONObject, as read-only managed properties:
 * status ids, point counts, expiration and change times as 64-bit longs, a raw JSONObject, and the
 * Tr account id, enabled flag and number. Construction creates the Java instance through JNI, and
 * the wrapper owns its reference. Every property follows one pattern. A static method ID is filled
 * on first read. The getter calls Java virtually for an exact StatusModel and nonvirtually for a
 * managed subclass, then converts the JNI result. Paired static delegates and n_ callbacks let
 * Java read these properties from managed subclass peers.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Org.Json;

namespace Com.Galsazo.One.Reward.Models
{
    [Register("com/galsazo/one/reward/models/StatusModel", DoNotGenerateAcw = true)]
    public class StatusModel : Java.Lang.Object
    {
        /// <summary>
        /// Holds the JNI class reference after the first class_ref read. It is shared by all
        /// instances and by every method ID lookup in this class.
        /// </summary>
        internal static IntPtr java_class_handle;

        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/galsazo/one/reward/models/StatusModel", ref java_class_handle);
            }
        }

        /// <summary>
        /// Returns the same reference as class_ref. The getters use it for nonvirtual calls, so a
        /// subclass still reaches StatusModel's own Java getter.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Each getter compares this with GetType(). When they are equal, the object is a plain
        /// StatusModel and a normal virtual call is made.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (StatusModel); }
        }

        /// <summary>
        /// Wraps a Java StatusModel that already exists, such as one returned by another Java call,
        /// without running a Java constructor.
        /// </summary>
        protected StatusModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_ctor_Lorg_json_JSONObject_;

        [Register (".ctor", "(Lorg/json/JSONObject;)V", "")]
        public StatusModel (JSONObject p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The Java side may have created this object and bound the managed peer before this
            // body runs. A nonzero Handle signals that, and nothing more is done.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // A managed subclass is created by type, so the JNI runtime uses the Java class
                // registered for that subclass with its (JSONObject) constructor. No cached ID is
                // used on this path.
                if (GetType () != typeof (StatusModel)) {
                    SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lorg/json/JSONObject;)V", new JValue (p0)), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "(Lorg/json/JSONObject;)V", new JValue (p0));
                    return;
                }

                // Zero means the <init>(JSONObject) ID is not resolved yet. Only the first plain
                // construction does the lookup, and later ones reuse it.
                if (id_ctor_Lorg_json_JSONObject_ == IntPtr.Zero)
                    id_ctor_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/json/JSONObject;)V");
                // SetHandle takes ownership of the local reference from StartCreateInstance.
                // FinishCreateInstance then invokes the Java constructor with p0, so the handle is
                // in place while that constructor runs.
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_json_JSONObject_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_json_JSONObject_, new JValue (p0));
            } finally {
            }
        }

        /// <summary>
        /// Remains null until GetGetLastStatusChangeTimeHandler first runs. After that, the same
        /// delegate is handed out on every request.
        /// </summary>
        static Delegate cb_getLastStatusChangeTime;

        /// <summary>
        /// This is the connector named in the Register attribute on LastStatusChangeTime. It
        /// supplies the native callback used when Java calls getLastStatusChangeTime on a managed
        /// peer.
        /// </summary>
        static Delegate GetGetLastStatusChangeTimeHandler ()
        {
            if (cb_getLastStatusChangeTime == null)
                cb_getLastStatusChangeTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetLastStatusChangeTime);
            return cb_getLastStatusChangeTime;
        }

        /// <summary>
        /// Finds the managed peer without taking over the native__this reference, then returns
        /// LastStatusChangeTime as a Java long with no conversion.
        /// </summary>
        static long n_GetLastStatusChangeTime (IntPtr jnienv, IntPtr native__this)
        {
            StatusModel __this = Java.Lang.Object.GetObject<StatusModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.LastStatusChangeTime;
        }

        static IntPtr id_getLastStatusChangeTime;

        /// <summary>
        /// The ()J signature marks a Java long getter. The 64-bit value is passed through
        /// unchanged, and no unit or epoch conversion is done here.
        /// </summary>
        public virtual unsafe long LastStatusChangeTime {
            [Register ("getLastStatusChangeTime", "()J", "GetGetLastStatusChangeTimeHandler")]
            get {
                if (id_getLastStatusChangeTime == IntPtr.Zero)
                    id_getLastStatusChangeTime = JNIEnv.GetMethodID (class_ref, "getLastStatusChangeTime", "()J");
                try {
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod (Handle, id_getLastStatusChangeTime);
                    else
                        return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getLastStatusChangeTime", "()J"));
                } finally {
                }
            }
        }

        static Delegate cb_getObj;

        static Delegate GetGetObjHandler ()
        {
            if (cb_getObj == null)
                cb_getObj = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetObj);
            return cb_getObj;
        }

        /// <summary>
        /// An object result must go back to Java as a JNI reference, so the managed JSONObject is
        /// turned into a new local reference with ToLocalJniHandle.
        /// </summary>
        static IntPtr n_GetObj (IntPtr jnienv, IntPtr native__this)
        {
            StatusModel __this = Java.Lang.Object.GetObject<StatusModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Obj);
        }

        static IntPtr id_getObj;

        /// <summary>
        /// Returns the Java JSONObject wrapped with TransferLocalRef. The wrapper owns that
        /// reference, so the caller does not release it, and a null Java result gives null.
        /// </summary>
        public virtual unsafe JSONObject Obj {
            [Register ("getObj", "()Lorg/json/JSONObject;", "GetGetObjHandler")]
            get {
                if (id_getObj == IntPtr.Zero)
                    id_getObj = JNIEnv.GetMethodID (class_ref, "getObj", "()Lorg/json/JSONObject;");
                try {
                    if (GetType () == ThresholdType)
                        return Java.Lang.Object.GetObject<JSONObject>(JNIEnv.CallObjectMethod (Handle, id_getObj), JniHandleOwnership.TransferLocalRef);
                    else
                        return Java.Lang.Object.GetObject<JSONObject>(JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getObj", "()Lorg/json/JSONObject;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate cb_getOriginalStatusId;

        static Delegate GetGetOriginalStatusIdHandler ()
        {
            if (cb_getOriginalStatusId == null)
                cb_getOriginalStatusId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOriginalStatusId);
            return cb_getOriginalStatusId;
        }

        /// <summary>
        /// Int callbacks such as this one return the property value directly, because a Java int
        /// needs no handle or string conversion.
        /// </summary>
        static int n_GetOriginalStatusId (IntPtr jnienv, IntPtr native__this)
        {
            StatusModel __this = Java.Lang.Object.GetObject<StatusModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.OriginalStatusId;
        }

        static IntPtr id_getOriginalStatusId;

        public virtual unsafe int OriginalStatusId {
            [Register ("getOriginalStatusId", "()I", "GetGetOriginalStatusIdHandler")]
            get {
                if (id_getOriginalStatusId == IntPtr.Zero)
                    id_getOriginalStatusId = JNIEnv.GetMethodID (class_ref, "getOriginalStatusId", "()I");
                try {
                    // The nonvirtual branch looks up getOriginalStatusId on ThresholdClass on each
                    // read instead of reusing id_getOriginalStatusId.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod (Handle, id_getOriginalStatusId);
                    else
                        return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getOriginalStatusId", "()I"));
                } finally {
                }
            }
        }

        static Delegate cb_getStatusExpiration;

        static Delegate GetGetStatusExpirationHandler ()
        {
            if (cb_getStatusExpiration == null)
                cb_getStatusExpiration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetStatusExpiration);
            return cb_getStatusExpiration;
        }

        static long n_GetStatusExpiration (IntPtr jnienv, IntPtr native__this)
        {
            StatusModel __this = Java.Lang.Object.GetObject<StatusModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.StatusExpiration;
        }

        static IntPtr id_getStatusExpiration;

        /// <summary>
        /// Follows the same long path as LastStatusChangeTime, calling getStatusExpiration through
        /// CallLongMethod or CallNonvirtualLongMethod.
        /// </summary>
        public virtual unsafe long StatusExpiration {
            [Register ("getStatusExpiration", "()J", "GetGetStatusExpirationHandler")]
            get {
                if (id_getStatusExpiration == IntPtr.Zero)
                    id_getStatusExpiration = JNIEnv.GetMethodID (class_ref, "getStatusExpiration", "()J");
                try {
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod (Handle, id_getStatusExpiration);
                    else
                        return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getStatusExpiration", "()J"));
                } finally {
                }
            }
        }

        static Delegate cb_getStatusId;

        static Delegate GetGetStatusIdHandler ()
        {
            if (cb_getStatusId == null)
                cb_getStatusId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStatusId);
            return cb_getStatusId;
        }

        static int n_GetStatusId (IntPtr jnienv, IntPtr native__this)
        {
            StatusModel __this = Java.Lang.Object.GetObject<StatusModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.StatusId;
        }

        static IntPtr id_getStatusId;

        /// <summary>
        /// Read the same way as OriginalStatusId. The two values come from separate Java getters,
        /// and this code does not relate or compare them.
        /// </summary>
        public virtual unsafe int StatusId {
            [Register ("getStatusId", "()I", "GetGetStatusIdHandler")]
            get {
                if (id_getStatusId == IntPtr.Zero)
                    id_getStatusId = JNIEnv.GetMethodID (class_ref, "getStatusId", "()I");
                try {
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod (Handle, id_getStatusId);
                    else
                        return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getStatusId", "()I"));
                } finally {
                }
            }
        }

        static Delegate cb_getStatusIdPostExpiration;

        static Delegate GetGetStatusIdPostExpirationHandler ()
        {
            if (cb_getStatusIdPostExpiration == null)
                cb_getStatusIdPostExpiration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStatusIdPostExpiration);
            return cb_getStatusIdPostExpiration;
        }

        static int n_GetStatusIdPostExpiration (IntPtr jnienv, IntPtr native__this)
        {
            StatusModel __this = Java.Lang.Object.GetObject<StatusModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.StatusIdPostExpiration;
        }

        static IntPtr id_getStatusIdPostExpiration;

        public virtual unsafe int StatusIdPostExpiration {
            [Register ("getStatusIdPostExpiration", "()I", "GetGetStatusIdPostExpirationHandler")]
            get {
                if (id_getStatusIdPostExpiration == IntPtr.Zero)
                    id_getStatusIdPostExpiration = JNIEnv.GetMethodID (class_ref, "getStatusIdPostExpiration", "()I");
                try {
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod (Handle, id_getStatusIdPostExpiration);
                    else
                        return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getStatusIdPostExpiration", "()I"));
                } finally {
                }
            }
        }

        static Delegate cb_getStatusPoints;

        static Delegate GetGetStatusPointsHandler ()
        {
            if (cb_getStatusPoints == null)
                cb_getStatusPoints = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStatusPoints);
            return cb_getStatusPoints;
        }

        static int n_GetStatusPoints (IntPtr jnienv, IntPtr native__this)
        {
            StatusModel __this = Java.Lang.Object.GetObject<StatusModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.StatusPoints;
        }

        static IntPtr id_getStatusPoints;

        /// <summary>
        /// Returns getStatusPoints as an int, with no range check or scaling on the managed side.
        /// </summary>
        public virtual unsafe int StatusPoints {
            [Register ("getStatusPoints", "()I", "GetGetStatusPointsHandler")]
            get {
                if (id_getStatusPoints == IntPtr.Zero)
                    id_getStatusPoints = JNIEnv.GetMethodID (class_ref, "getStatusPoints", "()I");
                try {
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod (Handle, id_getStatusPoints);
                    else
                        return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getStatusPoints", "()I"));
                } finally {
                }
            }
        }

        static Delegate cb_getStatusPointsExpiration;

        static Delegate GetGetStatusPointsExpirationHandler ()
        {
            if (cb_getStatusPointsExpiration == null)
                cb_getStatusPointsExpiration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetStatusPointsExpiration);
            return cb_getStatusPointsExpiration;
        }

        static long n_GetStatusPointsExpiration (IntPtr jnienv, IntPtr native__this)
        {
            StatusModel __this = Java.Lang.Object.GetObject<StatusModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.StatusPointsExpiration;
        }

        static IntPtr id_getStatusPointsExpiration;

        /// <summary>
        /// Calls getStatusPointsExpiration as a 64-bit long. It is separate from StatusExpiration,
        /// and each value is read from its own Java getter.
        /// </summary>
        public virtual unsafe long StatusPointsExpiration {
            [Register ("getStatusPointsExpiration", "()J", "GetGetStatusPointsExpirationHandler")]
            get {
                if (id_getStatusPointsExpiration == IntPtr.Zero)
                    id_getStatusPointsExpiration = JNIEnv.GetMethodID (class_ref, "getStatusPointsExpiration", "()J");
                try {
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod (Handle, id_getStatusPointsExpiration);
                    else
                        return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getStatusPointsExpiration", "()J"));
                } finally {
                }
            }
        }

        static Delegate cb_getStatusPointsUntilStatusUp;

        static Delegate GetGetStatusPointsUntilStatusUpHandler ()
        {
            if (cb_getStatusPointsUntilStatusUp == null)
                cb_getStatusPointsUntilStatusUp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStatusPointsUntilStatusUp);
            return cb_getStatusPointsUntilStatusUp;
        }

        static int n_GetStatusPointsUntilStatusUp (IntPtr jnienv, IntPtr native__this)
        {
            StatusModel __this = Java.Lang.Object.GetObject<StatusModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.StatusPointsUntilStatusUp;
        }

        static IntPtr id_getStatusPointsUntilStatusUp;

        /// <summary>
        /// Returns getStatusPointsUntilStatusUp as an int. The value comes straight from Java and
        /// is not computed from StatusPoints here.
        /// </summary>
        public virtual unsafe int StatusPointsUntilStatusUp {
            [Register ("getStatusPointsUntilStatusUp", "()I", "GetGetStatusPointsUntilStatusUpHandler")]
            get {
                if (id_getStatusPointsUntilStatusUp == IntPtr.Zero)
                    id_getStatusPointsUntilStatusUp = JNIEnv.GetMethodID (class_ref, "getStatusPointsUntilStatusUp", "()I");
                try {
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod (Handle, id_getStatusPointsUntilStatusUp);
                    else
                        return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getStatusPointsUntilStatusUp", "()I"));
                } finally {
                }
            }
        }

        static Delegate cb_getTrAccountId;

        static Delegate GetGetTrAccountIdHandler ()
        {
            if (cb_getTrAccountId == null)
                cb_getTrAccountId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrAccountId);
            return cb_getTrAccountId;
        }

        /// <summary>
        /// Java expects a java.lang.String reference, so NewString builds a new Java string from
        /// the managed TrAccountId and returns its local reference.
        /// </summary>
        static IntPtr n_GetTrAccountId (IntPtr jnienv, IntPtr native__this)
        {
            StatusModel __this = Java.Lang.Object.GetObject<StatusModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.TrAccountId);
        }

        static IntPtr id_getTrAccountId;

        /// <summary>
        /// GetString converts the returned java.lang.String to a managed string and releases the
        /// local reference because of TransferLocalRef. A null Java string gives null.
        /// </summary>
        public virtual unsafe string TrAccountId {
            [Register ("getTrAccountId", "()Ljava/lang/String;", "GetGetTrAccountIdHandler")]
            get {
                if (id_getTrAccountId == IntPtr.Zero)
                    id_getTrAccountId = JNIEnv.GetMethodID (class_ref, "getTrAccountId", "()Ljava/lang/String;");
                try {
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getTrAccountId), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getTrAccountId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate cb_getTrEnabled;

        static Delegate GetGetTrEnabledHandler ()
        {
            if (cb_getTrEnabled == null)
                cb_getTrEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetTrEnabled);
            return cb_getTrEnabled;
        }

        /// <summary>
        /// A bool crosses JNI as a jboolean, so like the int callbacks it is returned directly
        /// without a handle.
        /// </summary>
        static bool n_GetTrEnabled (IntPtr jnienv, IntPtr native__this)
        {
            StatusModel __this = Java.Lang.Object.GetObject<StatusModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.TrEnabled;
        }

        static IntPtr id_getTrEnabled;

        /// <summary>
        /// The ()Z signature marks a boolean getter. It is called through CallBooleanMethod, or
        /// CallNonvirtualBooleanMethod for a subclass.
        /// </summary>
        public virtual unsafe bool TrEnabled {
            [Register ("getTrEnabled", "()Z", "GetGetTrEnabledHandler")]
            get {
                if (id_getTrEnabled == IntPtr.Zero)
                    id_getTrEnabled = JNIEnv.GetMethodID (class_ref, "getTrEnabled", "()Z");
                try {
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallBooleanMethod (Handle, id_getTrEnabled);
                    else
                        return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getTrEnabled", "()Z"));
                } finally {
                }
            }
        }

        static Delegate cb_getTrNumber;

        static Delegate GetGetTrNumberHandler ()
        {
            if (cb_getTrNumber == null)
                cb_getTrNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrNumber);
            return cb_getTrNumber;
        }

        /// <summary>
        /// Converts TrNumber to a new Java string, the same way n_GetTrAccountId converts
        /// TrAccountId.
        /// </summary>
        static IntPtr n_GetTrNumber (IntPtr jnienv, IntPtr native__this)
        {
            StatusModel __this = Java.Lang.Object.GetObject<StatusModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.TrNumber);
        }

        static IntPtr id_getTrNumber;

        /// <summary>
        /// Read exactly like TrAccountId: a ()Ljava/lang/String; getter whose result becomes a
        /// managed string, or null when Java returns null.
        /// </summary>
        public virtual unsafe string TrNumber {
            [Register ("getTrNumber", "()Ljava/lang/String;", "GetGetTrNumberHandler")]
            get {
                if (id_getTrNumber == IntPtr.Zero)
                    id_getTrNumber = JNIEnv.GetMethodID (class_ref, "getTrNumber", "()Ljava/lang/String;");
                try {
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getTrNumber), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getTrNumber", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

    }
}
