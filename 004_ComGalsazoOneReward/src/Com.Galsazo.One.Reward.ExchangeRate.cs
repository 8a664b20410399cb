/*
 * Wraps the Java class com/galsazo/one/reward/ExchangeRate so managed code can build one from a
 * OneReward and query it through JNI. Each member looks up its Java method ID once, keeps it in a
 * static field, and then calls into the Java object held by Handle. The three queries are an
 * expiry check and two conversions from a float amount to an int count. Each one calls the Java
 * object virtually when the instance is exactly ExchangeRate, and nonvirtually on ThresholdClass
 * when it is a managed subclass. Each query also has a cached delegate and a static n_ callback,
 * which the Register attribute names, so calls made from Java can reach managed overrides.
 */
using System;
using Android.Runtime;
using Com.Galsazo.One.Reward.Models;
using Org.Json;

namespace Com.Galsazo.One.Reward
{

    // Metadata.xml XPath class reference: path="/api/package[@name='com.galsazo.one.reward']/class[@name='ExchangeRate']"
    [global::Android.Runtime.Register ("com/galsazo/one/reward/ExchangeRate", DoNotGenerateAcw=true)]
    public partial class ExchangeRate : global::Java.Lang.Object {

        /// <summary>
        /// JNI class reference, filled by FindClass the first time class_ref is read and reused
        /// after that; every method ID in this class is resolved against it.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/galsazo/one/reward/ExchangeRate", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType name the Java class and managed type this binding owns;
        /// the getters compare GetType() with ThresholdType to choose between a virtual and a
        /// nonvirtual call.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (ExchangeRate); }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists; transfer says whether the
        /// wrapper takes over the given reference or only borrows it.
        /// </summary>
        protected ExchangeRate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static IntPtr id_ctor_Lcom_galsazo_one_reward_OneReward_;

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.galsazo.one.reward']/class[@name='ExchangeRate']/constructor[@name='ExchangeRate' and count(parameter)=1 and parameter[1][@type='com.galsazo.one.reward.OneReward']]"
        [global::Android.Runtime.Register (".ctor", "(Lcom/galsazo/one/reward/OneReward;)V", "")]
        public ExchangeRate (global::Com.Galsazo.One.Reward.OneReward p0)
            : base ((IntPtr) 0, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means the Java object already exists and is bound to this peer, so
            // a second Java instance must not be created.
            if (Handle != IntPtr.Zero)
                return;

            // For a managed subclass, the Java instance is created from the Java type of
            // GetType(), so the Java object matches the managed subclass and can call back into
            // its overrides.
            if (GetType () != typeof (ExchangeRate)) {
                SetHandle (
                    global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/galsazo/one/reward/OneReward;)V", new JValue (p0)),
                    JniHandleOwnership.TransferLocalRef);
                // Creation happens in two steps: StartCreateInstance allocates the object and
                // SetHandle binds it to this wrapper, then FinishCreateInstance runs the
                // constructor with p0.
                global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/galsazo/one/reward/OneReward;)V", new JValue (p0));
                return;
            }

            // The constructor method ID is resolved on the first direct construction and cached
            // for all later ones.
            if (id_ctor_Lcom_galsazo_one_reward_OneReward_ == IntPtr.Zero)
                id_ctor_Lcom_galsazo_one_reward_OneReward_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/galsazo/one/reward/OneReward;)V");
            SetHandle (
                    global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_galsazo_one_reward_OneReward_, new JValue (p0)),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_galsazo_one_reward_OneReward_, new JValue (p0));
        }


        /// <summary>
        /// Delegate for the Java-to-managed callback, created lazily by the handler below (which
        /// the Register attribute names) and reused after that.
        /// </summary>
        static Delegate cb_isExchangeRateExpired;
#pragma warning disable 169
        static Delegate GetIsExchangeRateExpiredHandler ()
        {
            if (cb_isExchangeRateExpired == null)
                cb_isExchangeRateExpired = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsExchangeRateExpired);
            return cb_isExchangeRateExpired;
        }

        /// <summary>
        /// Called from Java: it wraps native__this without taking over the caller's reference, then
        /// reads the virtual property, so a managed override supplies the result Java receives.
        /// </summary>
        static bool n_IsExchangeRateExpired (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galsazo.One.Reward.ExchangeRate __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.ExchangeRate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsExchangeRateExpired;
        }
#pragma warning restore 169

        static IntPtr id_isExchangeRateExpired;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward']/class[@name='ExchangeRate']/method[@name='isExchangeRateExpired' and count(parameter)=0]"
        public virtual unsafe bool IsExchangeRateExpired {
            [Register ("isExchangeRateExpired", "()Z", "GetIsExchangeRateExpiredHandler")]
            get {
                // The signature ()Z means no arguments and a boolean result; the ID is resolved
                // once and then reused.
                if (id_isExchangeRateExpired == IntPtr.Zero)
                    id_isExchangeRateExpired = JNIEnv.GetMethodID (class_ref, "isExchangeRateExpired", "()Z");
                // An exact instance makes a normal virtual call. A managed subclass calls the Java
                // implementation nonvirtually on ThresholdClass, so a base call from its override
                // does not loop back into that override. That branch resolves its method ID on
                // every call instead of caching it.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod (Handle, id_isExchangeRateExpired);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isExchangeRateExpired", "()Z"));
            }
        }

        static Delegate cb_getRewardCreditsForAmount_F;
#pragma warning disable 169
        static Delegate GetGetRewardCreditsForAmount_FHandler ()
        {
            if (cb_getRewardCreditsForAmount_F == null)
                cb_getRewardCreditsForAmount_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, int>) n_GetRewardCreditsForAmount_F);
            return cb_getRewardCreditsForAmount_F;
        }

        /// <summary>
        /// Receives the float from Java unchanged and returns the int from the virtual method, so
        /// an override of GetRewardCreditsForAmount also answers Java callers.
        /// </summary>
        static int n_GetRewardCreditsForAmount_F (IntPtr jnienv, IntPtr native__this, float p0)
        {
            global::Com.Galsazo.One.Reward.ExchangeRate __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.ExchangeRate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetRewardCreditsForAmount (p0);
        }
#pragma warning restore 169

        static IntPtr id_getRewardCreditsForAmount_F;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward']/class[@name='ExchangeRate']/method[@name='getRewardCreditsForAmount' and count(parameter)=1 and parameter[1][@type='float']]"
        [Register ("getRewardCreditsForAmount", "(F)I", "GetGetRewardCreditsForAmount_FHandler")]
        public virtual unsafe int GetRewardCreditsForAmount (float p0)
        {
            // With signature (F)I, p0 travels as a single JNI float inside a JValue and the Java
            // int is returned as is. For example, 25.5f is passed as 25.5 and no rounding happens
            // on this side.
            if (id_getRewardCreditsForAmount_F == IntPtr.Zero)
                id_getRewardCreditsForAmount_F = JNIEnv.GetMethodID (class_ref, "getRewardCreditsForAmount", "(F)I");
            if (GetType () == ThresholdType)
                return JNIEnv.CallIntMethod (Handle, id_getRewardCreditsForAmount_F, new JValue (p0));
            else
                return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRewardCreditsForAmount", "(F)I"), new JValue (p0));
        }

        /// <summary>
        /// Callback cache and handler for the status-point conversion, with the same shape as the
        /// reward-credit pair above.
        /// </summary>
        static Delegate cb_getStatusPointsForAmount_F;
#pragma warning disable 169
        static Delegate GetGetStatusPointsForAmount_FHandler ()
        {
            if (cb_getStatusPointsForAmount_F == null)
                cb_getStatusPointsForAmount_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, int>) n_GetStatusPointsForAmount_F);
            return cb_getStatusPointsForAmount_F;
        }

        static int n_GetStatusPointsForAmount_F (IntPtr jnienv, IntPtr native__this, float p0)
        {
            global::Com.Galsazo.One.Reward.ExchangeRate __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.ExchangeRate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetStatusPointsForAmount (p0);
        }
#pragma warning restore 169

        static IntPtr id_getStatusPointsForAmount_F;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward']/class[@name='ExchangeRate']/method[@name='getStatusPointsForAmount' and count(parameter)=1 and parameter[1][@type='float']]"
        [Register ("getStatusPointsForAmount", "(F)I", "GetGetStatusPointsForAmount_FHandler")]
        public virtual unsafe int GetStatusPointsForAmount (float p0)
        {
            // Lookup, dispatch and argument passing are the same as in GetRewardCreditsForAmount;
            // only the Java method name differs.
            if (id_getStatusPointsForAmount_F == IntPtr.Zero)
                id_getStatusPointsForAmount_F = JNIEnv.GetMethodID (class_ref, "getStatusPointsForAmount", "(F)I");
            if (GetType () == ThresholdType)
                return JNIEnv.CallIntMethod (Handle, id_getStatusPointsForAmount_F, new JValue (p0));
            else
                return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStatusPointsForAmount", "(F)I"), new JValue (p0));
        }

    }
}
